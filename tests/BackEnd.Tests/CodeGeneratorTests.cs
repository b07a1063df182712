/*
 * Checks that CodeGenerator.GetCodes returns generated entity source keyed by table name. The
 * Client table yields the class, its fields, properties and region but no _Id field, and a Stock
 * table maps BIGINT to long and SMALLINT to short.
 */
using LORMEZA.CodeGenerator;
using Xunit;

namespace BackEnd.Tests
{
    public class CodeGeneratorTests
    {
        [Fact]
        public void RendersTheEntityTemplateForEachTable()
        {
            TestEnv.Init();
            string code = CodeGenerator.GetCodes()["Client"];
            Assert.Contains("public partial class Client : EntityBase", code);
            Assert.Contains("private string _FirstName;", code);
            Assert.Contains("public string LastName", code);
            Assert.Contains("#region Properties", code);
            Assert.DoesNotContain("_Id", code);

            // IF NOT EXISTS lets the statement pass when the table is left over from an earlier
            // run.
            LORMEZA.Data.DbHelper.DBProcessor.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [Stock] (Id INTEGER PRIMARY KEY, Amount BIGINT, Shelf SMALLINT)");
            code = CodeGenerator.GetCodes()["Stock"];
            Assert.Contains("private long _Amount;", code);
            Assert.Contains("private short _Shelf;", code);
        }
    }
}
