-- Schema of the SQLite database that SampleModel.edmx maps; the build runs it through sqlite3
-- when a program's Sample.db is missing.
CREATE TABLE DocumentSet (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    DocumentDate datetime NOT NULL,
    Number int NOT NULL,
    PartnerName nvarchar
);

CREATE TABLE DocumentItemSet (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ProductName nvarchar,
    Quantity decimal NOT NULL,
    Price decimal NOT NULL,
    Document_Id int NOT NULL REFERENCES DocumentSet (Id)
);
