/*
 * Keeps an in-memory list of cart items, each holding a product id and a price. Items can be
 * added, removed by list position or cleared, and their prices are summed into a total.
 */
using System.Collections.Generic;

public class Cart
{
    private List<CartItem> _Items = new List<CartItem>();

    public List<CartItem> Items
    {
        get { return _Items; }
    }

    /// <summary>
    /// Adds up Price over every item, so an empty cart totals 0.
    /// </summary>
    public decimal get_total()
    {
        decimal theTotal = 0;
        foreach (CartItem item in _Items)
        {
            theTotal += item.Price;
        }
        return theTotal;
    }

    public void AddItem(int productID, decimal price)
    {
        _Items.Add(new CartItem { ProductID = productID, Price = price });
    }

    public void Clear()
    {
        _Items.Clear();
    }

    public void RemoveItem(int index)
    {
        _Items.RemoveAt(index);
    }
}

public class CartItem
{
    public int ProductID { get; set; }

    public decimal Price { get; set; }
}
