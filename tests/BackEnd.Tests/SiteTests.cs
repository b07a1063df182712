/*
 * Drives the web site over HTTP through the shared Site fixture and checks what its pages return
 * and write to disk: paging of the client list, form validation alerts, adding, editing and
 * deleting clients, the schema page, entity code generation, the XML page, and identity generation
 * across a restart. Test clients get random six-digit last names so that rows left by other tests
 * can't be mistaken for theirs, and Site.WaitForId finds a client's id once it is stored.
 * SiteIdentityTests keeps its own fixture instance because it stops and restarts the site.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    public class SiteTests : IClassFixture<Site>
    {
        /// <summary>
        /// Six digits, from 100000 to 999998, because Default.aspx rejects a last name whose length
        /// isn't 6.
        /// </summary>
        private static string Unique()
        {
            return new Random().Next(100000, 999999).ToString();
        }

        [Fact]
        public void DefaultListsClientsHighestIdFirstTenAPage()
        {
            // Eleven clients ensure there are more than ten rows, so a second page must exist.
            for (int i = 0; i < 11; i++)
                Site.Post("Add.aspx", "fname=page" + i, "lname=" + Unique(), "Button1=添加");
            // page10 is the last one posted; once it is found, the earlier ten should be stored
            // too.
            Site.WaitForId("page10", "\\d+");
            // TestEnv.Read returns an empty string if the file is missing or locked, which would
            // leave this array empty.
            int[] all = Regex.Matches(TestEnv.Read(Site.ClientFile), " Id=\"(\\d+)\"").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();

            string first = Site.Get("Default.aspx");
            int[] shown = Regex.Matches(first, "<tr><td>(\\d+)</td>").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            // The first page must hold exactly the ten highest ids of the whole file, in
            // descending order.
            Assert.Equal(all.OrderByDescending(id => id).Take(10), shown);
            Assert.Contains("Default.aspx?Page=2\">下一页", first);
            Assert.StartsWith("dfgdfg", first);

            string second = Site.Get("Default.aspx?Page=2");
            // The second page holds the rest: with 14 stored clients, 4 rows.
            Assert.Equal(all.Length - 10, Regex.Matches(second, "<tr><td>").Count);
            Assert.Contains("alert('参数类型错误！')", Site.Get("Default.aspx?Page=abc"));
        }

        [Fact]
        public void DefaultValidatesAddsAndEditsAClient()
        {
            string fn = Unique(), ln = Unique();
            // hfd=-1 means no existing client, so the post adds one; posting a real id in hfd
            // edits that client instead.
            string added = Site.Post("Default.aspx", "txt_fn=" + fn, "txt_ln=" + ln, "hfd=-1", "Button1=添加").Body;
            Assert.Contains("window.location.href='" + Site.Url + "Default.aspx'", added);
            int id = Site.WaitForId(fn, ln);

            // The first name is checked before the last name, so an empty first name gives the
            // empty-name alert.
            Assert.Contains("alert('姓不能为空')", Site.Post("Default.aspx", "txt_fn=", "txt_ln=" + ln, "hfd=-1", "Button1=添加").Body);
            Assert.Contains("alert('参数长度必须等于6')", Site.Post("Default.aspx", "txt_fn=" + fn, "txt_ln=12345", "hfd=-1", "Button1=添加").Body);

            // The row exposes the client's id and names as data attributes, so an exact match
            // confirms the client is listed.
            string row = Regex.Match(Site.Get("Default.aspx"), "data-identity=\"" + id + "\" data-fn=\"" + fn + "\" data-ln=\"" + ln + "\"").Value;
            Assert.NotEqual("", row);
            Site.Post("Default.aspx", "txt_fn=111111", "txt_ln=" + ln, "hfd=" + id, "Button1=修改");
            // An edit keeps the same id, so the renamed client is found under the original id.
            Assert.Equal(id, Site.WaitForId("111111", ln));
        }

        [Fact]
        public void AddAddsAClient()
        {
            string ln = Unique();
            Site.Post("Add.aspx", "fname=ada", "lname=" + ln, "Button1=添加");
            Assert.True(Site.WaitForId("ada", ln) > 0);
        }

        [Fact]
        public void ListShowsTheGridAndAddsThenRedirects()
        {
            string ln = Unique();
            string added = Site.Post("List.aspx", "txt_fn=grace", "txt_ln=" + ln, "Button1=添加").Body;
            Assert.Contains("<script>alert('添加成功！');</script><script type=\"text/javascript\">window.location.href='List.aspx';</script>", added);
            Assert.Contains("<td>grace</td><td>" + ln + "</td>", Site.Get("List.aspx"));
            Site.WaitForId("grace", ln);
        }

        [Fact]
        public void DeleteRemovesTheClientAndGoesBack()
        {
            string ln = Unique();
            Site.Post("Add.aspx", "fname=gone", "lname=" + ln, "Button1=添加");
            int id = Site.WaitForId("gone", ln);
            // The delete page is expected to answer 302 and redirect to the List.aspx URL given as
            // the third argument.
            Site.Reply response = Site.Send("deletitem.aspx?id=" + id, null, Site.Url + "List.aspx");
            Assert.Equal(HttpStatusCode.Found, response.Status);
            Assert.Equal(Site.Url + "List.aspx", response.Location);
            // IdOf returns a negative value once the client is no longer stored.
            TestEnv.WaitFor(() => Site.IdOf("gone", ln) < 0);
            Assert.DoesNotContain("<td>" + ln + "</td>", Site.Get("List.aspx"));
        }

        [Fact]
        public void SchemaShowsTheDatabaseSchema()
        {
            Assert.Contains("<td>Tables</td>", Site.Get("Schema.aspx"));
        }

        [Fact]
        public void EntityGeneratorWritesAClassForEachTable()
        {
            Assert.Contains("生成成功", Site.Post("EntityGenerator.aspx", "Button1=生成实体").Body);
            string code = File.ReadAllText(Path.Combine(Site.WebRoot, "Entity", "Client.cs"));
            Assert.Contains("public partial class Client : EntityBase", code);
            Assert.Contains("public string FirstName", code);
        }

        [Fact]
        public void XmlWritesTheIdsUnsortedThenSortedAndSavesTestInfo()
        {
            // The page prints a fixed list of numbers unsorted, then sorted ascending, then the
            // saved test value.
            Assert.Contains("145<br />23<br />6<br />11<br />24<br />6<br />11<br />23<br />24<br />145<br />dfgdfg", Site.Get("Xml.aspx"));
            Assert.Contains("<Value>dfgdfg</Value>", File.ReadAllText(Path.Combine(Site.WebRoot, "Config", "TestInfo.config")));
        }
    }

    public class SiteIdentityTests : IClassFixture<Site>
    {
        /// <summary>
        /// This instance is used to stop and restart the site between two rounds of identity
        /// generation.
        /// </summary>
        private readonly Site site;

        public SiteIdentityTests(Site site)
        {
            this.site = site;
        }

        private static int[] Identities()
        {
            // Each generated identity is printed followed by a line break tag.
            return Regex.Matches(Site.Post("Default.aspx", "hfd=-1", "Button2=生成主键").Body, "(\\d+)<br />").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        }

        [Fact]
        public void IdentitiesGoOnPastTheSavedPositionAfterARestart()
        {
            int[] before = Identities();
            Assert.Equal(100000, before.Length);
            // The 100000 identities are consecutive, so the last one is the first plus 99999.
            Assert.Equal(before[0] + 99999, before[before.Length - 1]);
            // The saved position is the next free value: if the ids run 1 to 100000, the file
            // holds 100001.
            Assert.Contains("<int>" + (before[before.Length - 1] + 1) + "</int>", File.ReadAllText(Path.Combine(Site.WebRoot, "Config", "IdentityInfo.config")));

            site.Stop();
            site.Start();
            // After the restart, numbering resumes past the saved position instead of reusing
            // earlier values.
            Assert.True(Identities()[0] > before[before.Length - 1]);
        }
    }
}
