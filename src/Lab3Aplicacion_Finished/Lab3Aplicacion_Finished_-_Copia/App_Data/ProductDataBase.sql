CREATE TABLE Categories (categoryId INTEGER PRIMARY KEY, categoryTitle TEXT NOT NULL);
CREATE TABLE Products (productID INTEGER PRIMARY KEY, title TEXT NOT NULL, price DECIMAL NOT NULL);
INSERT INTO Categories VALUES (1, 'Laptops'), (2, 'Cameras'), (3, 'Phones');
INSERT INTO Products VALUES (1, 'Motorola 156 MX-VL', 270), (2, 'Canon EOS 2000D', 449.5), (3, 'Nokia 3310', 59.9);
CREATE TABLE Roles (Rolename TEXT NOT NULL, ApplicationName TEXT NOT NULL, PRIMARY KEY (Rolename, ApplicationName));
CREATE TABLE UsersInRoles (Username TEXT NOT NULL, Rolename TEXT NOT NULL, ApplicationName TEXT NOT NULL, PRIMARY KEY (Username, Rolename, ApplicationName));
INSERT INTO Roles VALUES ('Admin', 'BrilaLio');
INSERT INTO UsersInRoles VALUES ('admin', 'Admin', 'BrilaLio');
