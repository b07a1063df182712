using System;
using System.IO;
using System.Threading;
using LORMEZA.Data.DbHelper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>
    /// The library tests run as a program would, from the test assembly's folder: its Config/
    /// names the XML pool and the SQLite database Test.db.
    /// </summary>
    internal static class TestEnv
    {
        public static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

        static TestEnv()
        {
            // PrimaryKey numbers clients from the database, which starts empty, so the pool's
            // file starts empty too.
            File.Delete(Path.Combine(Base, "App_Data", "xml_data", "Client.xml"));
            DBProcessor.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [Client] (Id INTEGER PRIMARY KEY, FirstName VARCHAR(50), LastName VARCHAR(50))");
        }

        public static void Init()
        {
        }

        /// <summary>
        /// Calls a T made in a new AppDomain, a fresh start of the program (with the current
        /// setup when none is given), and unloads it again.
        /// </summary>
        public static TResult InFreshStart<T, TResult>(Func<T, TResult> call, AppDomainSetup setup = null) where T : MarshalByRefObject
        {
            AppDomain domain = AppDomain.CreateDomain("fresh start", null, setup ?? AppDomain.CurrentDomain.SetupInformation);
            try
            {
                return call((T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Reads a file that another thread may be writing.</summary>
        public static string Read(string path)
        {
            try { return File.Exists(path) ? File.ReadAllText(path) : ""; }
            catch (IOException) { return ""; }
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }
    }
}
