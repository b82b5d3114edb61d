/*
 * Routes the recording control's call-session events. Each incoming call is accepted at once. If
 * acceptance fails, the call is rejected with 404. Once the call connects, a recording file path
 * is built under the control's recording folder and wave recording starts on it. Session creation,
 * closing and PCM audio events go to one PCM-access object, which the constructor creates and
 * which is shared across sessions by session id.
 */
namespace ServerREC {
    class cZalvinorCallSession {
        private cZalvinorAccessAudioPCM m_objAccessPCM;

        /// <summary>
        /// Constructor.
        /// </summary>
        public cZalvinorCallSession() {
            m_objAccessPCM = new cZalvinorAccessAudioPCM();
        }

        /// <summary>
        /// The reason code is not passed on; only the session id reaches the PCM-access object.
        /// </summary>
        public void OnCallSessionCreated(int nSessionId, int nReasonCode) {
            m_objAccessPCM.OnCallSessionCreated(nSessionId);
        }

        public void OnCallSessionClosed(int nSessionId, int nReasonCode) {
            m_objAccessPCM.OnCallSessionClosed(nSessionId);
        }


        public void OnIncomingCall(int nSessionId, string sCallerName, string sCallerId, string sCalleeName, string sCalleeId, string sDialNo,
       int nFromPeerType, string sFromPeerName, string sUserAgentName, string sRecXML, string sFromIP, int nFromPort) {
            // The accept result is not used here, because a failed accept has already been
            // answered with a reject inside AcceptCallSession.
            AcceptCallSession(nSessionId);
        }

        private bool AcceptCallSession(int nSessionId) {
            //OnIncomingCall 함수에서 자동으로 Accept 하지 않는 경우 이 함수를 호출하여 Call Session을 Accept 할 수 있다.
            if (cZalvinorServerREC.mZalvinorREC.AcceptCallSession(nSessionId) == false) {
                cZalvinorServerREC.mZalvinorREC.RejectCallSession(nSessionId, 404, "Not Found");
                return false;
            }
            return true;
        }

       public void OnCallSessionConnected(int nSessionId) {
            StartRecording(nSessionId);
        }

       private void StartRecording(int nSessionId) {

           string sRecordingRoot = cZalvinorServerREC.mZalvinorREC.GetRecordingFolder();
           string sRecordingPath = new cGenFileLocation().GenRecordingFilePath(nSessionId, sRecordingRoot);
           
           // An empty path means no file location could be built. The failure is logged and no
           // recording starts for this session.
           if (sRecordingPath.Length == 0) {
               cZalvinorServerREC.mZalvinorREC.GenStatusLog(string.Format("[SessionId:{0}] [Error Msg: {1}]", nSessionId, "Recording FilePath Could not be defined"));
               return;
           }

           cZalvinorServerREC.mZalvinorREC.RecordWaveStartToCallSession(nSessionId, sRecordingPath);

       }

       public void OnCallSessionAccessAudioPCM(int nSessionId, int nAccessType, byte[] aDataPCM, int nSizePCM) {
            m_objAccessPCM.OnCallSessionAccessAudioPCM(nSessionId, nAccessType, aDataPCM, nSizePCM);
        }       
    }
}
