/*
 * Exercises the data layer on two databases: DBProcessor and DBGenerator on the configured SQLite
 * database, and MySqlProvider called directly with a connection string. Each test recreates a book
 * table, inserts one row through parameters named with the provider's separator, and reads it back
 * as a scalar, through a reader and as a data set. Each also checks that ExecuteDbTran undoes a
 * batch whose second statement fails yet commits a good one. Table and column listing is checked
 * too, on the MySQL side through IGeneratecodeable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORMEZA.Data.DbHelper;
using LORMEZA.Data.DbHelper.Provider;
using Xunit;

namespace BackEnd.Tests
{
    public class DbHelperTests
    {
        /// <summary>
        /// Returns column names in table order, so whole schemas can be compared as arrays.
        /// </summary>
        private static string[] Names(DataColumnCollection columns)
        {
            return columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        [Fact]
        public void DBProcessorRunsOnTheConfiguredSQLiteDatabase()
        {
            TestEnv.Init();
            DBProcessor.ExecuteNonQuery("DROP TABLE IF EXISTS [Book]");
            Assert.True(DBGenerator.CreateTable("Book", new[] {
                DBParameter.GetDbParameter("Id", DbType.Int32), DBParameter.GetDbParameter("Title", DbType.String, 40) }));
            Assert.Equal(new[] { "Id", "Title" }, Names(DBGenerator.GetColumns("Book")));
            Assert.Contains("Book", DBGenerator.GetTableNames());

            // Taking the separator from DbSymbol makes the statement match whatever prefix the
            // configured provider uses. The later SELECT writes @ directly, which SQLite also
            // accepts.
            string p = DbSymbol.ParameterSeparator;
            Assert.Equal(1, DBProcessor.ExecuteNonQuery("INSERT INTO " + DbSymbol.LeftSymbol + "Book" + DbSymbol.RightSymbol + " VALUES (" + p + "Id, " + p + "Title)",
                DBParameter.GetDbParameter(p + "Id", DbType.Int32, (object)1), DBParameter.GetDbParameter(p + "Title", DbType.String, 40, "SICP")));
            Assert.Equal("SICP", DBProcessor.ExecuteScalar("SELECT Title FROM [Book] WHERE Id = @Id", DBParameter.GetDbParameter("@Id", DbType.Int32, (object)1)).ToString());
            // No row: the Jobject gives its defaults.
            Jobject none = DBProcessor.ExecuteScalar("SELECT max(Id) FROM [Book] WHERE Id > 5");
            // max over no rows still returns one row holding NULL, so these are the values a NULL
            // scalar converts to.
            Assert.Equal(0, none.ToInt());
            Assert.Equal("", none.ToString());
            Assert.False(none.ToBoolean());
            using (var reader = DBProcessor.ExecuteReader("SELECT Title FROM [Book]"))
            {
                Assert.True(reader.Read());
                Assert.Equal("SICP", reader.GetString(0));
            }

            // A failing statement rolls the whole batch back.
            Assert.Throws<Exception>(() => DBProcessor.ExecuteDbTran(new List<string> { "INSERT INTO [Book] VALUES (2, 'a')", "INSERT INTO [Nowhere] VALUES (1)" }));
            // Still one row: the insert of row 2, which ran before the failing statement, was
            // undone.
            Assert.Equal(1, DBProcessor.ExecuteDataSet("SELECT * FROM [Book]").Tables[0].Rows.Count);
            DBProcessor.ExecuteDbTran(new List<string> { "INSERT INTO [Book] VALUES (2, 'a')", "INSERT INTO [Book] VALUES (3, 'b')" });
            // Row 1 plus the two committed rows gives 3.
            Assert.Equal(3, DBProcessor.ExecuteScalar("SELECT count(*) FROM [Book]").ToInt());
        }

        [Fact]
        public void MySqlProviderRunsAgainstMariaDB()
        {
            // BACKEND_MYSQL overrides the connection string; without it, a local server with a
            // backend_test database is expected.
            string cs = Environment.GetEnvironmentVariable("BACKEND_MYSQL") ?? "Server=127.0.0.1;Database=backend_test;Uid=backend;Pwd=backend;";
            DBProvider db = new LORMEZA.Data.DbHelper.MySqlProvider.MySqlProvider();
            string p = db.GetParameterSeparator();
            db.ExecuteNonQuery(cs, CommandType.Text, "DROP TABLE IF EXISTS `book`");
            // InnoDB supports transactions, which the rollback check below depends on; a
            // non-transactional engine would keep the first insert.
            db.ExecuteNonQuery(cs, CommandType.Text, "CREATE TABLE `book` (Id INT, Title VARCHAR(40)) ENGINE=InnoDB");

            Assert.Equal(1, db.ExecuteNonQuery(cs, CommandType.Text, "INSERT INTO `book` VALUES (" + p + "Id, " + p + "Title)",
                db.GetDbParameter(p + "Id", DbType.Int32, (object)1), db.GetDbParameter(p + "Title", DbType.String, 40, "SICP")));
            Assert.Equal("SICP", db.ExecuteScalar(cs, CommandType.Text, "SELECT Title FROM `book` WHERE Id = ?Id", db.GetDbParameter("?Id", DbType.Int32, (object)1)).ToString());
            using (var reader = db.ExecuteReader(cs, CommandType.Text, "SELECT Title FROM `book`"))
            {
                Assert.True(reader.Read());
            }
            Assert.Throws<Exception>(() => db.ExecuteDbTran(cs, new List<string> { "INSERT INTO `book` VALUES (2, 'a')", "INSERT INTO `nowhere` VALUES (1)" }));
            // Exactly one row remains after the failed batch, as in the SQLite test.
            Assert.Single(db.ExecuteDataSet(cs, CommandType.Text, "SELECT * FROM `book`").Tables[0].Rows.Cast<DataRow>());
            db.ExecuteDbTran(cs, new List<string> { "INSERT INTO `book` VALUES (2, 'a')" });
            Assert.Equal(2, db.ExecuteScalar(cs, CommandType.Text, "SELECT count(*) FROM `book`").ToInt());

            // The same provider object also implements IGeneratecodeable, which lists tables and
            // columns over a connection passed in by the caller.
            var generator = (IGeneratecodeable)db;
            Assert.Contains("book", generator.GetTableNames(db.GetDbConnection(cs)));
            Assert.Equal(new[] { "Id", "Title" }, Names(generator.GetColumns(db.GetDbConnection(cs), "book")));
        }
    }
}
