using System;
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
            Assert.True(saved > first + 2);

            Assert.Equal(saved, TestEnv.InFreshStart((FreshStart fresh) => fresh.NextIdentity()));
        }
    }
}
