using System;

namespace ServerREC {
    /// <summary>
    /// The five audio codecs. A codec list string holds one digit character a codec, its number here.
    /// </summary>
    class cCodec {
        private static readonly string[] m_aCodecName = { "G711u-Law", "G711a-Law", "iLBC", "GSM6.10", "G729" };

        public static string GetCodecName(int nCodecNo) {
            if (nCodecNo < 0 || nCodecNo >= m_aCodecName.Length) {
                return "";
            }
            return m_aCodecName[nCodecNo];
        }

        public static string GetCodecName(char cCodecNo) {
            return GetCodecName(cCodecNo - '0');
        }

        public static string GetCodecNo(string sCodecName) {
            int nCodecNo = Array.IndexOf(m_aCodecName, sCodecName);
            return nCodecNo < 0 ? "" : nCodecNo.ToString();
        }
    }
}
