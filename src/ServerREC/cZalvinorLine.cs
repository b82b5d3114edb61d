using System.Collections;


namespace ServerREC {
    class cZalvinorLine {
        public enum enLineType {
            enLineTypeUDP = 0,
            enLineTypeTCP = 1,
            enLineTypeTLS = 2
        }

        /// <summary>
        /// 라인의 서버 등록 결과 이벤트 핸들러.
        /// </summary>
        /// <param name="sLineName"> 라인 이름 </param>.
        /// <seealso cref="OnLineRegisterFailed Method"/>
        /// <seealso cref="OnLineRegisterSuccess Method"/>
        public static void OnLineRegisterTrying(string sLineName) {
            cZalvinorServerREC.mZalvinorREC.GenStatusLog(sLineName + " line trying to register.");
        }

        /// <summary>
        /// 라인의 서버 등록 결과 이벤트 핸들러.
        /// </summary>
        /// <param name="sLineName"> 라인 이름 </param>.
        /// <param name="nStatusCode"> Response 처리 결과 코드 </param>.
        /// <param name="sReasonPhrase"> Response 처리 결과 코드 구문 </param>.
        /// <seealso cref="OnLineRegisterTrying Method"/>
        /// <seealso cref="OnLineRegisterSuccess Method"/>
        public static void OnLineRegisterFailed(string sLineName, int nStatusCode, string sReasonPhrase) {
            cZalvinorServerREC.mZalvinorREC.GenStatusLog(sLineName + " Register Failed: " + sReasonPhrase);
        }

        /// <summary>
        /// 라인의 서버 등록 결과 이벤트 핸들러.
        /// </summary>
        /// <param name="sLineName"> 라인 이름 </param>.
        /// <seealso cref="OnLineRegisterTrying Method"/>
        /// <seealso cref="OnLineRegisterFailed Method"/>
        public static void OnLineRegisterSuccess(string sLineName) {
            cZalvinorServerREC.mZalvinorREC.GenStatusLog(sLineName + " line success to register.");
        }

        public static bool AddLine(string sLineName, int nLineType, 
                                   string sAuthUser, string sAuthPwd, 
                                   string sServerAddr, int nServerPort, string sAudioCodecList, bool bRegister) {
            // Registration and storage both require an initialized control and a non-empty line
            // name; otherwise nothing changes.
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized() == false || sLineName.Length == 0) {
                return false;
            }

            // Removing from the control first makes AddLine act as replace, so re-adding a name never
            // leaves a duplicate there; the stored entry is overwritten below.
            cZalvinorServerREC.mZalvinorREC.RemoveLine(sLineName);

            // The three empty strings are passed as is for fields this line setup does not use.
            if (cZalvinorServerREC.mZalvinorREC.AddLine(sLineName, nLineType, "", "", 
                                               sAuthUser, sAuthPwd, "",
                                               sServerAddr, nServerPort, sAudioCodecList) == false) {
                return false;
            }

            if (bRegister == true) {
                // Registration is requested with an 1800-second expiry, i.e. 30 minutes.
                cZalvinorServerREC.mZalvinorREC.RegisterLine(sLineName, 1800); // 1800 Sec                
            }

            // Storage is written only after the control accepted the line, so a rejected line is
            // not persisted and any old stored entry stays, to be loaded again at the next start.
            cStoreLine.AddLine(sLineName, nLineType, sAuthUser, sAuthPwd, sServerAddr, nServerPort, sAudioCodecList, bRegister);

            return true;
        }

        public static void RemoveLine(string sLineName) {
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized() == false || sLineName.Length == 0) {
                return;
            }

            cZalvinorServerREC.mZalvinorREC.RemoveLine(sLineName);
            cStoreLine.RemoveLine(sLineName);
        }

        public static void LoadLine() {
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized() == false) {
                return;
            }

            ArrayList arrLine = new ArrayList();
            cStoreLine.GetLineNameAll(ref arrLine);

            if (arrLine.Count == 0) {
                return;
            }

            string  sAuthUser      = "";
            string  sAuthPwd       = "";
            string  sServerAddr    = "";
            string  sAudioCodecList = "";
            bool    bRegister      = false;
            int     nLineType      = 0;
            // These defaults apply only if GetLine leaves a field unset; the same variables are
            // reused across iterations, so an unset field keeps the previous line's value.
            int     nServerPort    = 6080;

            foreach (string sLineName in arrLine) {                  
                cStoreLine.GetLine(sLineName, ref nLineType, ref sAuthUser, ref sAuthPwd, ref sServerAddr, ref nServerPort, ref sAudioCodecList, ref bRegister);
                // AddLine rewrites the stored entry for this name while loading; the name list was
                // read beforehand, so the loop still sees each name once.
                AddLine(sLineName, nLineType, sAuthUser, sAuthPwd, sServerAddr, nServerPort, sAudioCodecList, bRegister);
            }
        }
    }

}
