CREATE TABLE IF NOT EXISTS Products (
    Id BLOB PRIMARY KEY,
    Name TEXT,
    Description TEXT,
    Price TEXT,
    CreatedDate TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS Tags (
    Id BLOB PRIMARY KEY,
    Name TEXT,
    CreatedDate TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS ProductTags (
    Id BLOB PRIMARY KEY,
    ProductId BLOB NOT NULL REFERENCES Products (Id),
    TagId BLOB NOT NULL REFERENCES Tags (Id),
    CreatedDate TEXT NOT NULL
);
