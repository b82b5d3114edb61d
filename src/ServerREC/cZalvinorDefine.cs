namespace ServerREC {
    /// <summary>
    /// Names and checks shared across ServerREC; stubs/ServerAI compiles this file too, so both
    /// sides of the pipe use one name.
    /// </summary>
    class cZalvinorDefine {
        public const string PIPE_NAME_SERVERAI = "ZalvinorServerAI";
        public const string REG_KEY_SERVERREC  = @"Software\ZalvinorVoIP\ServerREC";

        public static bool IsDigitAll(string sText) {
            foreach (char cText in sText) {
                if (cText < '0' || cText > '9') {
                    return false;
                }
            }
            return true;
        }
    }
}
