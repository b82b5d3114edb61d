/*
 * Checks the server's lifecycle: logins and lines saved while running are loaded and acted on by
 * the next Start, Stop leaves it uninitialized and refusing work, and an unusable address makes
 * Start fail without initializing.
 */
using System.Collections;
using Xunit;

namespace ServerREC.Tests
{
    public class ServerTests
    {
        [Fact]
        public void Start_LoadsSavedLoginsAndLines_AndStopUninitializes()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");
            cStoreUser.AddUser("100", "pw100", "01");
            cStoreLine.AddLine("trunk1", 1, "auth", "secret", "sip.example.org", 5080, "0", true);

            // Restart keeps the registry settings, unlike Start, so this shows the saved login and
            // line are read back: the line tries to register and the login can register.
            objREC = cTestServer.Restart("");

            Assert.True(objREC.IsInitialized());
            Assert.True(cTestServer.Logged("Server started"));
            Assert.True(cTestServer.Logged("trunk1 line trying to register."));
            cTestServer.Register("100", "pw100");
            Assert.True(cTestServer.Logged("100 user success to register."));

            objREC.Stop();
            Assert.False(objREC.IsInitialized());
            Assert.True(cTestServer.Logged("Server stopped."));
            // Before Start the forms say "Please start the server first": nothing is added or stored.
            Assert.False(cZalvinorUser.AddUser("200", "pw", "0"));
            Assert.False(cZalvinorLine.AddLine("trunk2", 0, "", "", "sip.example.org", 5060, "0", false));
            ArrayList arrUser = new ArrayList();
            cStoreUser.GetUserAll(ref arrUser);
            Assert.Equal(new object[] { "100" }, arrUser.ToArray());
            // After Stop, an incoming call gets 0 instead of a session id.
            Assert.Equal(0, objREC.PeerIncomingCall("100", "200", cTestServer.LOCAL_IP, 5060));
        }

        [Fact]
        public void Start_WithABadAddress_LogsItAndStaysStopped()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");
            objREC.Stop();

            // Start returns false for an address it cannot use and logs the address with the port.
            Assert.False(objREC.Start("not an address", 5060, ""));

            Assert.False(objREC.IsInitialized());
            Assert.True(cTestServer.Logged("Server could not be started on not an address:5060."));
        }
    }
}
