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
        }
    }
}
