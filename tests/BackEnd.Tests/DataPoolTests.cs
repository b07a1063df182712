using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entity;
using LORMEZA.Data;
using LORMEZA.Data.Pool;
using LORMEZA.Data.Pool.BinaryFileProvider;
using LORMEZA.Data.Pool.XMLProvider;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Reads the XML pool in another AppDomain: a fresh start of the program.</summary>
    public class FreshPool : MarshalByRefObject
    {
        public string[] Clients(int fromId)
        {
            try { return Accesser<Client>.List.Where(c => c.Id >= fromId).OrderBy(c => c.Id).Select(c => c.Id + " " + c.LastName).ToArray(); }
            catch (Exception e) { return new[] { e.Message }; }
        }
    }

    public class DataPoolTests
    {
        [Fact]
        public void AccesserKeepsClientsInTheXmlFile()
        {
            TestEnv.Init();
            string file = Path.Combine(TestEnv.Base, "App_Data", "xml_data", "Client.xml");
            // A name left unset is kept as empty text.
            var client = new Client(null, "lovelace" + Guid.NewGuid().ToString("N"));

            Accesser<Client>.Add(client);
            Assert.NotEqual(-1, client.Id);
            Assert.Contains(client, Accesser<Client>.List);
            // The file holds each change when the call returns.
            Assert.Contains(client.LastName, File.ReadAllText(file));

            client.FirstName = "augusta";
            Accesser<Client>.Update(client);
            // An Id that nothing holds changes nothing, in the pool or in the file.
            Accesser<Client>.Update(new Client("no", "one") { Id = 1 << 30 });
            Assert.Contains("augusta", File.ReadAllText(file));

            // A new pool reads the entity back from the file.
            var reread = new Core<Client>(new XMLDataSourceProvider<Client>()).GetAllList().Find(c => c.Id == client.Id);
            Assert.Equal("augusta", reread.FirstName);
            Assert.Equal(client.LastName, reread.LastName);

            Accesser<Client>.Delete(client.Id);
            Assert.DoesNotContain(client, Accesser<Client>.List);
            Assert.DoesNotContain(client.LastName, File.ReadAllText(file));
            Assert.Throws<Exception>(() => Accesser<Client>.Delete(client.Id));
        }

        [Fact]
        public void OverlappingChangesAllReachTheXmlFile()
        {
            TestEnv.Init();
            // Several pool threads at once, as a busy site has.
            System.Threading.ThreadPool.SetMinThreads(8, 8);
            var clients = new List<Client>();
            for (int id = 9000; id < 9600; id++)
                clients.Add(new Client("ada", "new") { Id = id });
            // Half come as requests at once, half as one batch.
            System.Threading.Tasks.Parallel.ForEach(clients.GetRange(0, 300), c => Accesser<Client>.Add(c));
            Accesser<Client>.AddRange(clients.GetRange(300, 300));
            Assert.Equal(600, Accesser<Client>.List.Count(c => c.Id >= 9000));
            Accesser<Client>.UpdateRange(clients.ConvertAll(c => new Client("ada", "changed") { Id = c.Id }));
            int[] deleted = { 9001, 9300, 9599 };
            Accesser<Client>.DeleteRange(deleted);

            string expected = string.Join(",", Enumerable.Range(9000, 600).Except(deleted).Select(id => id + " changed"));
            Assert.Equal(expected, TestEnv.InFreshStart((FreshPool fresh) => string.Join(",", fresh.Clients(9000))));
        }

        [Fact]
        public void BinaryFileProviderKeepsEachTypeInOneFile()
        {
            string file = Path.Combine(TestEnv.Base, "App_Data", "binary_data", "Product.bin");
            File.Delete(file);
            var pool = new Core<Product>(new BinaryFileProvider<Product>());
            var pen = new Product("pen", 1.5f, true, "blue", new DateTime(2020, 1, 2)) { Id = 1 };
            var ink = new Product("ink", 3f, false, "black", new DateTime(2021, 3, 4)) { Id = 2 };

            pool.AddRange(new List<Product> { pen, ink });
            Assert.Equal(2, Stored().Count);

            pool.Update(new Product("pen", 2f, true, "red", pen.PDA) { Id = 1 });
            Assert.Contains(Stored(), p => p.Id == 1 && p.Description == "red");

            pool.Delete(2);
            Assert.Single(Stored());
            Assert.Equal(new DateTime(2020, 1, 2), Stored()[0].PDA);

            // A failure of the data source reaches the caller.
            Directory.Delete(Path.GetDirectoryName(file), true);
            Assert.ThrowsAny<IOException>(() => pool.Add(ink));
        }

        /// <summary>What a new pool reads from the file.</summary>
        private static List<Product> Stored()
        {
            return new Core<Product>(new BinaryFileProvider<Product>()).GetAllList();
        }
    }
}
