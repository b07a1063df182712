/*
 * Checks the ParameterValidate fluent chain, where each rule returns the chain and Status and
 * Message keep the first failure. Later rules never overwrite that failure. The tests also cover
 * writing a failed result to the current HTTP response as alert and close scripts, and several
 * pattern rules, including the same rules in the older LORMEZA.Web.Parameter.Validate. IsInList is
 * checked against a client added through Accesser.
 */
using System.IO;
using System.Web;
using Entity;
using LORMEZA.Data;
using LORMEZA.ParameterValidate;
using Xunit;

namespace BackEnd.Tests
{
    public class ValidateTests
    {
        /// <summary>
        /// This is the same chain and messages that Default.aspx uses for the last name.
        /// </summary>
        private static ParameterValidate Name(string text)
        {
            return ParameterValidate.Create(text).IsNotNullOrEmpty("姓不能为空").IsNumber().LengthIsSpecified(6);
        }

        [Fact]
        public void EachChainKeepsItsFirstFailure()
        {
            // An empty string fails the first rule, "12a" fails the number rule, and "12345"
            // passes both but fails the length rule.
            Assert.Equal("姓不能为空", Name("").Message);
            Assert.Equal("参数必须为正整数", Name("12a").Message);
            Assert.Equal("参数长度必须等于6", Name("12345").Message);
            Assert.True(Name("123456").Status);
            // "5" passes Min(1) and fails Max(3), and the later Min(9) failure doesn't replace
            // that message.
            Assert.Equal("参数不能大于3", ParameterValidate.Create("5").Min(1, null).Max(3, null).Min(9, "later").Message);
        }

        [Fact]
        public void ShowResultOnWebWritesTheAlertAndCloseScripts()
        {
            var output = new StringWriter();
            // The response writes into a StringWriter, so the test can read what ShowResultOnWeb
            // sends.
            HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(output));
            try
            {
                Assert.True(Name("123456").ShowResultOnWeb());
                Assert.Equal("", output.ToString());
                Assert.False(Name("").ShowResultOnWeb());
                // Output reaches the StringWriter only after a flush.
                HttpContext.Current.Response.Flush();
                Assert.Contains("alert('姓不能为空')", output.ToString());
                Assert.Contains("window.close()", output.ToString());
            }
            finally
            {
                // The context is cleared so no later test runs with this fake request.
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void PatternRulesAcceptOrdinaryValuesAndRejectTheRest()
        {
            Assert.True(ParameterValidate.Create("5").IsDecimal(null).Status);
            // Zero is rejected even when written as a decimal, and the older class rejects "0" as
            // well.
            Assert.False(ParameterValidate.Create("0.0").IsDecimal(null).Status);
            Assert.True(ParameterValidate.Create("-7").IsDecimalSign(null).Status);
            Assert.True(ParameterValidate.Create("first.last@mail.example.cn").IsEmail(null).Status);
            // A phone number inside other text fails, so the pattern has to match the whole value.
            Assert.False(ParameterValidate.Create("call 010-12345678 now").IsTelephone(null).Status);
            // Eighteen characters ending in X are accepted; the seventeen-character value below is
            // rejected.
            Assert.True(ParameterValidate.Create("11010120050301123X").IsIdentityCard(null).Status);
            Assert.False(ParameterValidate.Create("11010119850301123").IsIdentityCard(null).Status);

            // The older LORMEZA.Web.Parameter has the same rules.
            Assert.True(LORMEZA.Web.Parameter.Validate.Create("5").IsDecimal(null).Status);
            Assert.False(LORMEZA.Web.Parameter.Validate.Create("0").IsDecimal(null).Status);
            Assert.True(LORMEZA.Web.Parameter.Validate.Create("first.last@mail.example.com").IsEmail(null).Status);
        }

        [Fact]
        public void IsInListAsksThePool()
        {
            // This runs the TestEnv static constructor, which empties the pool file and creates
            // the Client table.
            TestEnv.Init();
            var client = new Client("grace", "hopper");
            Accesser<Client>.Add(client);
            Assert.True(ParameterValidate.Create(client.Identity.ToString()).IsInList<Client>("不存在").Status);
            // No client has identity -5, so the check fails with the given message.
            Assert.Equal("不存在", ParameterValidate.Create("-5").IsInList<Client>("不存在").Message);
        }
    }
}
