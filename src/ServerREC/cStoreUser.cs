/*
 * Stores each login's password and codec list as values of a registry subkey named after the user,
 * under the ServerREC User key in the current user hive. GetUserAll appends the subkey names to
 * the caller's list, and GetUser leaves its ref arguments unchanged when the user or a value is
 * missing.
 */
using System.Collections;
using Microsoft.Win32;

namespace ServerREC {
    /// <summary>
    /// The saved logins: a registry key a login under HKEY_CURRENT_USER\Software\ZalvinorVoIP\ServerREC\User.
    /// </summary>
    class cStoreUser {
        private const string REG_KEY_USER = cZalvinorDefine.REG_KEY_SERVERREC + @"\User";

        public static void AddUser(string sUserName, string sPassword, string sAudioCodecList) {
            using (RegistryKey objKey = Registry.CurrentUser.CreateSubKey(REG_KEY_USER + "\\" + sUserName)) {
                // The password is written exactly as given, as a string value.
                objKey.SetValue("Password", sPassword);
                objKey.SetValue("AudioCodecList", sAudioCodecList);
            }
        }

        public static void RemoveUser(string sUserName) {
            // With false, removing a user that has no key does nothing instead of throwing.
            Registry.CurrentUser.DeleteSubKeyTree(REG_KEY_USER + "\\" + sUserName, false);
        }

        public static void GetUserAll(ref ArrayList arrUser) {
            using (RegistryKey objKey = Registry.CurrentUser.OpenSubKey(REG_KEY_USER)) {
                if (objKey != null) {
                    arrUser.AddRange(objKey.GetSubKeyNames());
                }
            }
        }

        public static void GetUser(string sUserName, ref string sPassword, ref string sAudioCodecList) {
            using (RegistryKey objKey = Registry.CurrentUser.OpenSubKey(REG_KEY_USER + "\\" + sUserName)) {
                if (objKey == null) {
                    return;
                }
                sPassword       = (string) objKey.GetValue("Password", sPassword);
                sAudioCodecList = (string) objKey.GetValue("AudioCodecList", sAudioCodecList);
            }
        }
    }
}
