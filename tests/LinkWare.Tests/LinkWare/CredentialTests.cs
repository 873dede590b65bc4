using System;
using LinkWare;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// The tester PIN that UnlockTesterWithPin keeps per serial number: stored, read back, and
    /// absent for a tester that has none.
    /// </summary>
    public class CredentialTests
    {
        [Fact]
        public void PinIsStoredAndReadBackPerSerialNumber()
        {
            string serial = "T" + Guid.NewGuid().ToString("N");
            Assert.Null(lwCredentialManager.RetriveCredentials(serial));
            Assert.True(lwCredentialManager.StoreCredentials(serial, "4711"));
            try
            {
                Assert.Equal("4711", lwCredentialManager.RetriveCredentials(serial).Password);
                Assert.Null(lwCredentialManager.RetriveCredentials(serial + "X"));
            }
            finally
            {
                new CredentialManagement.Credential { Target = "LWPC-Versiv-" + serial }.Delete();
            }
        }
    }
}
