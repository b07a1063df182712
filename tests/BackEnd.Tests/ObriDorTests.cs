/*
 * Runs the ObriDor configuration readers in a fresh AppDomain whose configuration file is the test
 * assembly's .config file. There, MainPathConfig, DBConfig, CacheConfig and WebInfoConfig must
 * read the values that the listed files hold, and WebInfoConfig.Save must write a changed Email to
 * the WebInfo file.
 */
using System;
using System.IO;
using Dranovio.ObriDor;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Runs in a program whose configuration file names the master file.</summary>
    public class ObriDorProgram : MarshalByRefObject
    {
        public void Run()
        {
            Assert.Equal("~/ObriDor/WebInfo.config", MainPathConfig.GetConfigPath("WebInfoPath"));
            Assert.Equal("Data Source=obridor.db", DBConfig.DbConnectString);
            Assert.Equal("System.Web.Caching.Cache", CacheConfig.ClassName);
            Assert.Equal("Back end", WebInfoConfig.WebTitle);

            WebInfoConfig.Email = "info@example.com";
            WebInfoConfig.Save();
            Assert.Contains("<Email>info@example.com</Email>", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObriDor", "WebInfo.config")));
        }
    }

    public class ObriDorTests
    {
        [Fact]
        public void ReadsTheFilesThatTheMasterFileListsAndSavesWebInfo()
        {
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            // A domain's configuration file is fixed when the domain is created, which is why the
            // test needs a fresh start with this setup.
            setup.ConfigurationFile = typeof(ObriDorProgram).Assembly.Location + ".config";
            TestEnv.InFreshStart((ObriDorProgram program) => { program.Run(); return 0; }, setup);
        }
    }
}
