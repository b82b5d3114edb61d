/*
 * Tests the line layer end to end through cTestServer: lines added with cZalvinorLine.AddLine are
 * checked by reading the server log, the stored values in cStoreLine, and a LineForm's controls.
 * Each test starts a fresh server with cTestServer.Start before adding lines, and register
 * responses go through the returned cZalvinorServerREC.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace ServerREC.Tests
{
    public class LineTests
    {
        /// <summary>
        /// AddLine takes the line type as an int, so the enum value is cast once here; other tests
        /// pass raw 0 and 2.
        /// </summary>
        private const int TCP = (int) cZalvinorLine.enLineType.enLineTypeTCP;

        [Fact]
        public void RegisteredLine_LogsTryingSuccessAndFailure()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");

            Assert.True(cZalvinorLine.AddLine("trunk1", TCP, "auth", "secret", "sip.example.org", 5080, "20", true));
            // trunk2 passes false for the register flag, so no register attempt should be logged
            // for it.
            Assert.True(cZalvinorLine.AddLine("trunk2", 0, "auth2", "secret2", "sip.example.org", 5060, "0", false));

            Assert.True(cTestServer.Logged("trunk1 line trying to register."));
            Assert.False(cTestServer.Logged("trunk2 line trying to register."));
            // A 200 response is expected to log success, while a 403 logs failure with the reason
            // text appended.
            objREC.PeerLineRegisterResponse("trunk1", 200, "OK");
            Assert.True(cTestServer.Logged("trunk1 line success to register."));
            objREC.PeerLineRegisterResponse("trunk1", 403, "Forbidden");
            Assert.True(cTestServer.Logged("trunk1 Register Failed: Forbidden"));
        }

        [Fact]
        public void LineForm_ShowsASavedLineAsItWasAdded()
        {
            cTestServer.Start("");
            cZalvinorLine.AddLine("trunk1", TCP, "auth", "secret", "sip.example.org", 5080, "20", true);

            using (LineForm objForm = new LineForm())
            {
                // The assertions below expect activation to fill every control from the single
                // stored line, trunk1.
                objForm.OnSetActive();

                Assert.Equal("trunk1", objForm.ComboLine.Text);
                Assert.True(objForm.RadioLineTypeTCP.Checked);
                Assert.Equal("auth", objForm.EditAuthUser.Text);
                Assert.Equal("secret", objForm.EditPassword.Text);
                Assert.Equal("sip.example.org", objForm.EditServerAddr.Text);
                Assert.Equal("5080", objForm.EditServerPort.Text);
                Assert.True(objForm.CheckBoxRegLine.Checked);
                // The codec string "20" given to AddLine is expected to show as these two list
                // entries, in this order.
                Assert.Equal(new object[] { "iLBC", "G711u-Law" }, objForm.ListBoxEnableCodec.Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void ReAddReplaces_ARefusedLineIsNotStored_RemoveForgets()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");
            cZalvinorLine.AddLine("trunk1", TCP, "auth", "secret", "sip.example.org", 5080, "20", true);
            cZalvinorLine.AddLine("trunk2", 0, "auth2", "secret2", "sip.example.org", 5060, "0", false);

            // Adding an existing name overwrites every stored field of that line rather than
            // creating a second entry.
            Assert.True(cZalvinorLine.AddLine("trunk1", 2, "auth9", "pw9", "sip9.example.org", 5099, "3", false));
            int nType = 0, nPort = 0;
            string sUser = "", sPwd = "", sAddr = "", sCodecs = "";
            bool bRegister = true;
            cStoreLine.GetLine("trunk1", ref nType, ref sUser, ref sPwd, ref sAddr, ref nPort, ref sCodecs, ref bRegister);
            Assert.Equal(new object[] { 2, "auth9", "pw9", "sip9.example.org", 5099, "3", false },
                         new object[] { nType, sUser, sPwd, sAddr, nPort, sCodecs, bRegister });

            // The control refuses port 0: the stored trunk1 stays as it was.
            Assert.False(cZalvinorLine.AddLine("trunk1", 0, "a", "b", "sip.example.org", 0, "0", false));
            // An empty line name is refused as well, so nothing new is stored.
            Assert.False(cZalvinorLine.AddLine("", 0, "a", "b", "sip.example.org", 5060, "0", false));
            cZalvinorLine.RemoveLine("trunk2");

            ArrayList arrLine = new ArrayList();
            cStoreLine.GetLineNameAll(ref arrLine);
            // Only trunk1 remains: trunk2 was removed, and the refused adds neither stored nor
            // renamed anything.
            Assert.Equal(new object[] { "trunk1" }, arrLine.ToArray());
            cStoreLine.GetLine("trunk1", ref nType, ref sUser, ref sPwd, ref sAddr, ref nPort, ref sCodecs, ref bRegister);
            Assert.Equal(5099, nPort);
            // A register response for a removed line returns false.
            Assert.False(objREC.PeerLineRegisterResponse("trunk2", 200, "OK"));
        }
    }
}
