using System;
using System.IO;
using LORMEZA.Config;
using Xunit;

namespace BackEnd.Tests
{
    public class SampleInfo : BaseInfo
    {
        private string _name = "default";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    public class ConfigTests
    {
        [Fact]
        public void SavesAndReloadsTheFileOutsideARequest()
        {
            string path = Path.Combine(TestEnv.Base, "Config", "SampleInfo.config");
            File.Delete(path);

            Assert.Equal("default", BaseConfig<SampleInfo>.Info.Name);
            Assert.True(File.Exists(path));
            Assert.Contains("~/Config/SampleInfo.config", File.ReadAllText(Path.Combine(TestEnv.Base, "LORMEZA.config")));

            BaseConfig<SampleInfo>.Info.Name = "saved";
            BaseConfig<SampleInfo>.Save();
            Assert.Contains("<Name>saved</Name>", File.ReadAllText(path));

            // An edit on disk is picked up by the reload timer, which runs outside any request.
            File.WriteAllText(path, File.ReadAllText(path).Replace("saved", "edited"));
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(5));
            TestEnv.WaitFor(() => BaseConfig<SampleInfo>.Info.Name == "edited");
        }
    }
}
