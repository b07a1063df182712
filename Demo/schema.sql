-- The Demo site's SQLite database (App_Data/Demo.db): PrimaryKey<T> reads max(Id) from [Client].
CREATE TABLE Client (Id INTEGER PRIMARY KEY, FirstName VARCHAR(50), LastName VARCHAR(50));
