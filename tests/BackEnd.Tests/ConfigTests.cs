/*
 * Tests two settings stores, LORMEZA.Config and SimpleWebHelper.Config, whose BaseConfig<T> keeps
 * one T per type in an XML file listed in LORMEZA.config. The first test is one sequence whose
 * steps depend on each other: the first read creates the file with defaults and lists it, Save
 * writes the object, the reload timer picks up edits made on disk, a held object survives a save
 * and a timer pass, and a half-written file is read again once it is whole. The second test
 * repeats the held-object check for the SimpleWebHelper version after listing its file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using LORMEZA.Config;
using Xunit;

namespace BackEnd.Tests
{
    public class SampleInfo : BaseInfo
    {
        /// <summary>
        /// The value the first read must report, since the file is deleted before that read.
        /// </summary>
        private string _name = "default";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    public class OlderSampleInfo : SimpleWebHelper.Config.BaseInfo
    {
        private string _name;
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
            // Deleting the file first makes Info start from its defaults and write a new file,
            // whatever an earlier run left behind.
            File.Delete(path);

            Assert.Equal("default", BaseConfig<SampleInfo>.Info.Name);
            Assert.True(File.Exists(path));
            Assert.Contains("~/Config/SampleInfo.config", File.ReadAllText(Path.Combine(TestEnv.Base, "LORMEZA.config")));

            BaseConfig<SampleInfo>.Info.Name = "saved";
            BaseConfig<SampleInfo>.Save();
            Assert.Contains("<Name>saved</Name>", File.ReadAllText(path));

            // An edit on disk is picked up by the reload timer, which runs outside any request.
            File.WriteAllText(path, File.ReadAllText(path).Replace("saved", "edited"));
            // A later write time marks the file as changed, even if the edit lands within the same
            // clock tick as the save.
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(5));
            TestEnv.WaitFor(() => BaseConfig<SampleInfo>.Info.Name == "edited");

            // Whoever holds the settings keeps them across a save and the timer's next look.
            SampleInfo held = BaseConfig<SampleInfo>.Info;
            BaseConfig<SampleInfo>.Save();
            // The pause lets the reload timer look at the file between the two saves. The second
            // save must still write the object that was held before them.
            Thread.Sleep(2000);
            held.Name = "held";
            BaseConfig<SampleInfo>.Save();
            Assert.Contains("<Name>held</Name>", File.ReadAllText(path));

            // A file read while half written is read again later, even if its time stays the same.
            DateTime time = DateTime.Now.AddSeconds(10);
            string whole = File.ReadAllText(path).Replace("held", "whole");
            // Half the text is not a complete XML document, and the full text later gets the very
            // same write time, so only a retry of the failed read can pick up "whole".
            File.WriteAllText(path, whole.Substring(0, whole.Length / 2));
            File.SetLastWriteTime(path, time);
            Thread.Sleep(2000);
            File.WriteAllText(path, whole);
            File.SetLastWriteTime(path, time);
            TestEnv.WaitFor(() => BaseConfig<SampleInfo>.Info.Name == "whole");
        }

        [Fact]
        public void OlderConfigReadsOutsideARequestAndKeepsTheHeldSettings()
        {
            TestEnv.Init();
            string main = Path.Combine(TestEnv.Base, "LORMEZA.config");
            var index = XDocument.Load(main);
            // Adds the OlderSampleInfo entry only once, so reruns against the same LORMEZA.config
            // do not list it twice.
            if (!index.Root.Elements("Path").Any(p => (string)p.Attribute("Name") == "OlderSampleInfo"))
            {
                index.Root.Add(new XElement("Path", new XAttribute("Name", "OlderSampleInfo"), new XAttribute("Value", "~/Config/OlderSampleInfo.config")));
                index.Save(main);
            }
            string path = Path.Combine(TestEnv.Base, "Config", "OlderSampleInfo.config");
            File.WriteAllText(path, "<OlderSampleInfo><Name>first</Name></OlderSampleInfo>");

            OlderSampleInfo held = SimpleWebHelper.Config.BaseConfig<OlderSampleInfo>.Info;
            Assert.Equal("first", held.Name);
            SimpleWebHelper.Config.BaseConfig<OlderSampleInfo>.Save();
            Thread.Sleep(2000);
            held.Name = "held";
            SimpleWebHelper.Config.BaseConfig<OlderSampleInfo>.Save();
            Assert.Contains("<Name>held</Name>", File.ReadAllText(path));
        }
    }
}
