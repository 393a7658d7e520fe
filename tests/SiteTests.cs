/*
 * Runs the site end to end: a fixture copies the site into a temporary folder without its .sqlite
 * files, starts it through start.sh on a free local port and waits until the start page answers.
 * The tests then drive the site over HTTP and check the rendered markup with string and regex
 * matches. xUnit builds one Site for all tests of SiteTests, so they share the server and its
 * data. Each test keeps its own session and sign-in by taking its own Visitor client.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// Serves a copy of the site with a fresh database through start.sh, as a user starts it.
public class Site : IDisposable
{
    public readonly string Url;
    /// <summary>
    /// A new empty temp folder per fixture, filled by the constructor and deleted in Dispose.
    /// </summary>
    readonly string copy = Directory.CreateTempSubdirectory().FullName;
    readonly Process server;

    public Site()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
        var site = Path.Combine(root, "src/Lab3Aplicacion_Finished/Lab3Aplicacion_Finished_-_Copia");
        // Subfolders are created first so the File.Copy calls below find their targets; each path
        // maps by replacing the site prefix with the copy's.
        foreach (var dir in Directory.GetDirectories(site, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(dir.Replace(site, copy));
        // Skipping .sqlite files keeps any database file of the source folder out of the copy.
        foreach (var file in Directory.GetFiles(site, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".sqlite")))
            File.Copy(file, file.Replace(site, copy));
        // Adds the test-only SignIn page at the copy's root, which the sign-in test requests as
        // /SignIn.
        File.Copy(Path.Combine(root, "tests/SignIn.cshtml"), Path.Combine(copy, "SignIn.cshtml"));

        // Port 0 lets the OS pick a free port; the listener is stopped at once so the server can
        // bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = "http://127.0.0.1:" + port;
        var start = new ProcessStartInfo("bash", new[] { Path.Combine(root, "start.sh"), port.ToString() });
        // start.sh receives the port as its argument and the site folder through SITE.
        start.Environment["SITE"] = copy;
        server = Process.Start(start);

        using var client = new HttpClient();
        // Polls once a second: connection failures (AggregateException from .Result) are swallowed
        // for the first 120 tries, a non-success status just retries, and the Assert ends the wait
        // early if the server has exited. At try 120 an exception is no longer caught and
        // propagates, while a non-success answer fails the Assert.
        for (var tries = 0; ; tries++)
        {
            try { if (client.GetAsync(Url + "/").Result.IsSuccessStatusCode) return; }
            catch (AggregateException) when (tries < 120) { }
            Assert.False(server.HasExited || tries >= 120, "the site did not start");
            Thread.Sleep(1000);
        }
    }

    /// <summary>
    /// Each call gets its own cookie container, so session cookies for the cart and sign-in stay
    /// with one visitor and are never shared between clients.
    /// </summary>
    public HttpClient Visitor() => new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };

    public void Dispose()
    {
        // Sends kill's default TERM signal to the bash process and waits for kill, then for the
        // server to exit, so the folder is not deleted while the site still uses it.
        Process.Start("kill", server.Id.ToString()).WaitForExit();
        server.WaitForExit();
        Directory.Delete(copy, true);
    }
}

/// <summary>
/// With IClassFixture, xUnit creates one Site and passes it to every test here, so all of them run
/// against the same server and data.
/// </summary>
public class SiteTests : IClassFixture<Site>
{
    readonly Site site;
    public SiteTests(Site site) => this.site = site;

    /// <summary>
    /// Blocks on the task; GetStringAsync throws for a non-success status, so a failing page fails
    /// the test.
    /// </summary>
    static string Get(HttpClient client, string path) => client.GetStringAsync(path).Result;

    /// <summary>
    /// Posts a single form field and returns the body whatever the status code.
    /// </summary>
    static string Post(HttpClient client, string path, string name, string value) =>
        client.PostAsync(path, new FormUrlEncodedContent(new Dictionary<string, string> { [name] = value })).Result.Content.ReadAsStringAsync().Result;

    /// <summary>
    /// Joins the captured groups 1 and up of each match with spaces; an optional group that did not
    /// match adds an empty string, e.g. groups "", "1", "Laptops" give " 1 Laptops".
    /// </summary>
    static string[] Matches(string html, string pattern) =>
        Regex.Matches(html, pattern).Select(m => string.Join(" ", m.Groups.Cast<Group>().Skip(1).Select(g => g.Value))).ToArray();

    [Fact]
    public void StartPageShowsAnonymousAccountBarCategoriesShareButtonsAndProducts()
    {
        var page = Get(site.Visitor(), "/");
        Assert.Contains("<a href=\"/Account/Login\">Login</a>", page);
        Assert.Contains("<a href=\"/ShopingCart\">Cart - 0 item(s)</a>", page);
        Assert.Contains("<a href=\"/Account/Register\">Register</a>", page);
        Assert.DoesNotContain("Logout", page);
        // Categories alternate odd and even classes in list order; each match reads class, link
        // path and text.
        Assert.Equal(new[] { "odd Laptops Laptops", "even Cameras Cameras", "odd Phones Phones" },
            Matches(page, "<li class=\"(\\w+)\"><a href=\"/Products/(\\w+)\">(\\w+)</a>"));
        // The like button's data-href is the absolute site URL plus /Default.cshtml.
        Assert.Contains("data-href=\"" + site.Url + "/Default.cshtml\"", page);
        Assert.Contains("<a href=\"/details/1\" ><img src=\"/Shared/Images/1.png\"", page);
        Assert.Contains("<a href=\"/details/2\" ><img src=\"/Shared/Images/noImage.png\"", page);
    }

    [Fact]
    public void SignedInUserSeesWelcomeAndOnlyTheAdminSeesTheAdminLink()
    {
        foreach (var name in new[] { "buyer", "admin" })
        {
            var visitor = site.Visitor();
            // The SignIn page signs in by name; the cookie it sets stays in this visitor's
            // container for the next request.
            Get(visitor, "/SignIn?name=" + name);
            var page = Get(visitor, "/");
            Assert.Matches("Welcome <a href=\"/Account/ChangePassword\">\\s*" + name + "\\s*</a>", page);
            Assert.Contains("<a href=\"/ShopingCart\">Cart - 0 item(s)</a>", page);
            Assert.Contains("<a href=\"/Account/Logout\">Logout</a>", page);
            Assert.DoesNotContain("Login", page);
            // Only the admin name shows the Admin link; for buyer its absence is asserted.
            Assert.Equal(name == "admin", page.Contains("<a href=\"/Admin/Default\">Admin</a>"));
        }
    }

    [Fact]
    public void CartAddsRemovesAndClearsItemsKeptInTheSession()
    {
        // Captures product name, price and the item's index in the cart, which the remove button
        // posts back.
        const string item = "<div>([^<]+) ([\\d.]+) <button name=\"remove\" value=\"(\\d+)\">";
        var visitor = site.Visitor();
        Post(visitor, "/ShopingCart", "productID", "1");
        var page = Post(visitor, "/ShopingCart", "productID", "2");
        Assert.Contains("Cart - 2 item(s)", page);
        // Worked numbers: 270 + 449.5 gives the 719.5 total checked next.
        Assert.Equal(new[] { "Motorola 156 MX-VL 270 0", "Canon EOS 2000D 449.5 1" }, Matches(page, item));
        Assert.Contains("Total: 719.5", page);

        // Removing index 0 drops the first product, and the Canon item then sits at index 0.
        page = Post(visitor, "/ShopingCart", "remove", "0");
        Assert.Equal(new[] { "Canon EOS 2000D 449.5 0" }, Matches(page, item));
        Assert.Contains("Total: 449.5", page);
        // The start page reads the same session, so its cart count follows the change.
        Assert.Contains("Cart - 1 item(s)", Get(visitor, "/"));

        page = Post(visitor, "/ShopingCart", "clear", "clear");
        Assert.Contains("Cart - 0 item(s)", page);
        Assert.Contains("Total: 0", page);
    }

    [Fact]
    public void AdminPageListsCategoriesByTitleAndProductsWithTheChosenOnesSelected()
    {
        var page = Get(site.Visitor(), "/Admin/Default?categoryId=2&productID=1");
        // The selected attribute is an optional first group, so unselected options match with a
        // leading space.
        const string option = "<option( selected=\"selected\")? value=\"(\\d+)\">([^<]+)</option>";
        // Categories come ordered by title, not by id (2 Cameras, 1 Laptops, 3 Phones), with
        // categoryId=2 selected.
        Assert.Equal(new[] { " selected=\"selected\" 2 Cameras", " 1 Laptops", " 3 Phones" },
            Matches(Regex.Match(page, "<select id=\"categoryId\".*?</select>", RegexOptions.Singleline).Value, option));
        // Singleline lets .*? cross line breaks, and being lazy it stops at the first </select>,
        // so each select is read on its own.
        Assert.Equal(new[] { " selected=\"selected\" 1 Motorola 156 MX-VL", " 2 Canon EOS 2000D", " 3 Nokia 3310" },
            Matches(Regex.Match(page, "<select id=\"productID\".*?</select>", RegexOptions.Singleline).Value, option));
    }

    [Fact]
    public void AdminImageShowsTheProductImageOrNoImageWithoutALink()
    {
        // The image follows the form after exactly one \n, with no link around it.
        Assert.Contains("</form>\n<img src=\"/Shared/Images/1.png\" alt=\"Product Image\"/>", Get(site.Visitor(), "/Admin/Default?productID=1"));
        Assert.Contains("</form>\n<img src=\"/Shared/Images/noImage.png\" alt=\"Product Image\"/>", Get(site.Visitor(), "/Admin/Default?productID=2"));
    }
}
