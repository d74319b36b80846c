-- WelvoVik's database: the tables of BriraTorDataBaseEntities1 and their seed rows.
CREATE TABLE "City" ("Name" text PRIMARY KEY, "Code" text);
CREATE TABLE "Areas" ("Name" text PRIMARY KEY, "CityName" text REFERENCES "City", "DeliveryTime" text, "DeliveryAmount" text);
CREATE TABLE "Orders" ("Id" serial PRIMARY KEY, "Address" text, "CellNumber" text, "Name" text, "DateTime" timestamp,
  "Status" text, "AreaName" text REFERENCES "Areas");
CREATE TABLE "Bills" ("Id" integer PRIMARY KEY, "OrderId" integer REFERENCES "Orders", "Subtotal" text, "Discount" text,
  "Tax" text, "TotalAmount" text);
CREATE TABLE "ProductTypes" ("Id" integer PRIMARY KEY, "Name" text);
CREATE TABLE "Products" ("Id" integer PRIMARY KEY, "Name" text, "Description" text, "Price" text,
  "Type" integer REFERENCES "ProductTypes");
CREATE TABLE "OrderProducts" ("Id" integer PRIMARY KEY, "OrderId" integer REFERENCES "Orders", "ProductId" integer);
CREATE TABLE "Emails" ("Id" serial PRIMARY KEY, "Email1" text);

INSERT INTO "City" VALUES ('Amman', 'AMM'), ('Irbid', 'IRB');
INSERT INTO "Areas" VALUES ('Abdoun', 'Amman', '30 minutes', '2'), ('Sweifieh', 'Amman', '40 minutes', '3'),
  ('University Street', 'Irbid', '45 minutes', '4');
INSERT INTO "ProductTypes" VALUES (1, 'Meals'), (2, 'Drinks'), (3, 'Desserts');
INSERT INTO "Products" VALUES (1, 'Mansaf', 'Lamb and rice with jameed', '8', 1),
  (2, 'Falafel Plate', 'Falafel, hummus and bread', '4', 1), (3, 'Shawarma', 'Chicken shawarma wrap', '3', 1),
  (4, 'Lemon Mint', 'Fresh lemonade with mint', '2', 2), (5, 'Arabic Coffee', 'Coffee with cardamom', '1', 2),
  (6, 'Knafeh', 'Hot cheese pastry in syrup', '3', 3), (7, 'Baklava', 'Six pieces with pistachio', '4', 3);
