/*
 * Saves, lists, reads and deletes SIP line settings in the current user's registry, with one
 * subkey per line name under the ServerREC Line key. AddLine writes the subkey's values; GetLine
 * reads them back into ref arguments, whose incoming values act as defaults for any value that is
 * missing. The Register flag is stored as the integer 0 or 1.
 */
using System.Collections;
using Microsoft.Win32;

namespace ServerREC {
    /// <summary>
    /// The saved lines: a registry key a line under HKEY_CURRENT_USER\Software\ZalvinorVoIP\ServerREC\Line.
    /// </summary>
    class cStoreLine {
        private const string REG_KEY_LINE = cZalvinorDefine.REG_KEY_SERVERREC + @"\Line";

        public static void AddLine(string sLineName, int nLineType, string sAuthUser, string sAuthPwd,
                                   string sServerAddr, int nServerPort, string sAudioCodecList, bool bRegister) {
            // CreateSubKey opens the key if it already exists, so saving under an existing name
            // overwrites its values.
            using (RegistryKey objKey = Registry.CurrentUser.CreateSubKey(REG_KEY_LINE + "\\" + sLineName)) {
                objKey.SetValue("LineType", nLineType);
                objKey.SetValue("AuthUser", sAuthUser);
                objKey.SetValue("AuthPwd", sAuthPwd);
                objKey.SetValue("ServerAddr", sServerAddr);
                objKey.SetValue("ServerPort", nServerPort);
                objKey.SetValue("AudioCodecList", sAudioCodecList);
                objKey.SetValue("Register", bRegister ? 1 : 0);
            }
        }

        public static void RemoveLine(string sLineName) {
            // Because of the false argument, removing a name that has no key does nothing instead
            // of throwing.
            Registry.CurrentUser.DeleteSubKeyTree(REG_KEY_LINE + "\\" + sLineName, false);
        }

        public static void GetLineNameAll(ref ArrayList arrLine) {
            using (RegistryKey objKey = Registry.CurrentUser.OpenSubKey(REG_KEY_LINE)) {
                if (objKey != null) {
                    // The names are appended to the items arrLine already holds; with no Line key,
                    // nothing is added.
                    arrLine.AddRange(objKey.GetSubKeyNames());
                }
            }
        }

        public static void GetLine(string sLineName, ref int nLineType, ref string sAuthUser, ref string sAuthPwd,
                                   ref string sServerAddr, ref int nServerPort, ref string sAudioCodecList, ref bool bRegister) {
            using (RegistryKey objKey = Registry.CurrentUser.OpenSubKey(REG_KEY_LINE + "\\" + sLineName)) {
                if (objKey == null) {
                    // For an unknown line, every ref argument is left unchanged.
                    return;
                }
                nLineType       = (int) objKey.GetValue("LineType", nLineType);
                sAuthUser       = (string) objKey.GetValue("AuthUser", sAuthUser);
                sAuthPwd        = (string) objKey.GetValue("AuthPwd", sAuthPwd);
                sServerAddr     = (string) objKey.GetValue("ServerAddr", sServerAddr);
                nServerPort     = (int) objKey.GetValue("ServerPort", nServerPort);
                sAudioCodecList = (string) objKey.GetValue("AudioCodecList", sAudioCodecList);
                // Any nonzero stored value reads as true.
                bRegister       = (int) objKey.GetValue("Register", bRegister ? 1 : 0) != 0;
            }
        }
    }
}
