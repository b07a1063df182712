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

            AppDomain domain = AppDomain.CreateDomain("fresh start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var fresh = (FreshStart)domain.CreateInstanceAndUnwrap(typeof(FreshStart).Assembly.FullName, typeof(FreshStart).FullName);
                Assert.Equal(saved, fresh.NextIdentity());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
