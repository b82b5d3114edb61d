/*
 * Covers phone logins: registering a known login with right and wrong passwords, rejecting an
 * unknown one, keeping the registered count and its label in step when a login is replaced or
 * removed, showing a saved login in LoginForm, and the digit and codec-string helpers.
 * cTestServer.Register waits for the two status lines each registration adds before the checks
 * run.
 */
using System.Linq;
using Xunit;

namespace ServerREC.Tests
{
    public class UserTests
    {
        [Fact]
        public void KnownPhone_RegistersAndUnregisters_AndTheCountFollows()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");
            Assert.True(cZalvinorUser.AddUser("100", "pw100", "40"));

            cTestServer.Register("100", "pw100");
            Assert.True(cTestServer.Logged("100 user success to register."));
            Assert.Equal(1, cZalvinorUser.GetRegisteredUserCount());
            // The main window's label follows the registered count.
            Assert.Equal("Registered users: 1", cTestServer.m_objForm.LabelUserCount.Text);

            // A wrong password for a known login logs a failure instead of a success.
            cTestServer.Register("100", "wrong");
            Assert.True(cTestServer.Logged("100 user failed to register."));

            objREC.PeerUnRegisterUser("100");
            Assert.True(cTestServer.Logged("100 user unregistered successfully."));
            Assert.Equal(0, cZalvinorUser.GetRegisteredUserCount());
        }

        [Fact]
        public void UnknownPhone_IsRejectedAndLogged()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");

            int nRegId = objREC.PeerRegisterUser("300", "pw", cTestServer.LOCAL_IP, 5060);

            // An unknown name is answered before authentication starts, so no "trying" line
            // appears.
            Assert.True(cTestServer.Logged("300 user not found."));
            Assert.False(cTestServer.Logged("300 user trying to register."));
            // The 404 dropped the request: it can no longer be authenticated.
            Assert.False(objREC.AuthRegister(nRegId));
        }

        [Fact]
        public void UpdatingOrRemovingARegisteredLogin_KeepsTheCountRight()
        {
            cZalvinorServerREC objREC = cTestServer.Start("");
            cZalvinorUser.AddUser("100", "pw100", "0");
            cTestServer.Register("100", "pw100");

            // Adding an existing name replaces its password and codecs; registering again with the
            // new password leaves the count at 1, not 2.
            cZalvinorUser.AddUser("100", "new", "1");
            cTestServer.Register("100", "new");
            Assert.Equal(1, cZalvinorUser.GetRegisteredUserCount());

            // Removing a registered login drops it from the count, deletes it from the store so
            // its password reads back empty, and makes a later registration end as not found.
            cZalvinorUser.RemoveUser("100");
            Assert.Equal(0, cZalvinorUser.GetRegisteredUserCount());
            string sPassword = "", sCodecs = "";
            cStoreUser.GetUser("100", ref sPassword, ref sCodecs);
            Assert.Equal("", sPassword);
            objREC.PeerRegisterUser("100", "new", cTestServer.LOCAL_IP, 5060);
            Assert.True(cTestServer.Logged("100 user not found."));
        }

        [Fact]
        public void LoginForm_ShowsASavedLoginWithItsCodecsInOrder()
        {
            cTestServer.Start("");
            // The codec string "41" lists codec numbers 4 then 1.
            cZalvinorUser.AddUser("100", "pw100", "41");

            using (LoginForm objForm = new LoginForm())
            {
                objForm.OnSetActive();

                Assert.Equal("100", objForm.ComboLogin.Text);
                Assert.Equal("pw100", objForm.EditPassword.Text);
                // Enabled codecs appear in the order of the digits, G729 for 4 before G711a-Law
                // for 1; the other codecs go to the disabled list.
                Assert.Equal(new object[] { "G729", "G711a-Law" }, objForm.ListBoxEnableCodec.Items.Cast<object>().ToArray());
                Assert.Equal(new object[] { "G711u-Law", "iLBC", "GSM6.10" }, objForm.ListBoxDisableCodec.Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void LoginRules_DigitsOnlyAndCodecStringRoundTrip()
        {
            Assert.True(cZalvinorDefine.IsDigitAll("0123456789"));
            Assert.False(cZalvinorDefine.IsDigitAll("abc"));
            Assert.False(cZalvinorDefine.IsDigitAll("12a"));
            // For each of the five codec numbers, name to number string and back gives the same
            // codec; the char overload of GetCodecName takes the single digit as it is stored in a
            // codec string.
            for (int i = 0; i < 5; i++)
            {
                string sCodecNo = cCodec.GetCodecNo(cCodec.GetCodecName(i));
                Assert.Equal(i.ToString(), sCodecNo);
                Assert.Equal(cCodec.GetCodecName(i), cCodec.GetCodecName(sCodecNo[0]));
            }
        }
    }
}
