/*
 * Checks IdentityGenerator. Numbers for one type come out consecutively, and the value saved in
 * IdentityInfo runs ahead of the numbers handed out. A fresh AppDomain continues from that saved
 * value, and parallel requests never get the same number.
 */
using System;
using System.Linq;
using Entity;
using LORMEZA.Config;
using LORMEZA.IdentityPool;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Runs the generator in another AppDomain: a fresh start of the program.</summary>
    public class FreshStart : MarshalByRefObject
    {
        public int NextIdentity()
        {
            return IdentityGenerator<Client>.GetNewIdentity();
        }
    }

    public class IdentityPoolTests
    {
        [Fact]
        public void GivesConsecutiveNumbersAndGoesOnPastTheSavedBlockAfterARestart()
        {
            int first = IdentityGenerator<Client>.GetNewIdentity();
            Assert.Equal(first + 1, IdentityGenerator<Client>.GetNewIdentity());
            Assert.Equal(first + 2, IdentityGenerator<Client>.GetNewIdentity());
            int saved = BaseConfig<IdentityInfo>.Info.Identities["Client"];
            // The saved value is a bound above every number issued so far, so a restart begins at
            // it and skips any unused numbers below it.
            Assert.True(saved > first + 2);

            Assert.Equal(saved, TestEnv.InFreshStart((FreshStart fresh) => fresh.NextIdentity()));
        }

        [Fact]
        public void RequestsAtOnceNeverShareANumber()
        {
            var keys = new System.Collections.Concurrent.ConcurrentBag<int>();
            System.Threading.Tasks.Parallel.For(0, 20000, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 8 },
                i => keys.Add(IdentityGenerator<Client>.GetNewIdentity()));
            Assert.Equal(20000, keys.Distinct().Count());
        }
    }
}
