using System.Collections;

namespace ServerREC {
    /// <summary>
    /// Carries each call session's PCM to ServerAI over a pipe of its own, and plays what ServerAI
    /// sends back into the call.
    /// </summary>
    class cZalvinorAccessAudioPCM : iZalvinorPipeClient {
        private const int PIPE_CONNECT_TIMEOUT = 1000;   // msec

        private Hashtable m_hashPipeClient = Hashtable.Synchronized(new Hashtable());   // session id -> cZalvinorPipeClient

        public void OnCallSessionCreated(int nSessionId) {
            cZalvinorPipeClient objPipeClient = new cZalvinorPipeClient(nSessionId, this);
            // Without ServerAI the call still goes on and is recorded; only its audio stays here.
            if (objPipeClient.Connect(cZalvinorDefine.PIPE_NAME_SERVERAI, PIPE_CONNECT_TIMEOUT) == false) {
                GenStatusLog(nSessionId, "ServerAI could not be connected");
                return;
            }
            m_hashPipeClient[nSessionId] = objPipeClient;
        }

        public void OnCallSessionAccessAudioPCM(int nSessionId, int nAccessType, byte[] aDataPCM, int nSizePCM) {
            cZalvinorPipeClient objPipeClient = (cZalvinorPipeClient) m_hashPipeClient[nSessionId];
            if (objPipeClient != null) {
                objPipeClient.SendPCM(aDataPCM, nSizePCM);
            }
        }

        public void OnCallSessionClosed(int nSessionId) {
            cZalvinorPipeClient objPipeClient = TakePipeClient(nSessionId, null);
            if (objPipeClient != null) {
                objPipeClient.Disconnect();
            }
        }

        public void OnZalvinorPipeClientRecvPCM(cZalvinorPipeClient objPipeClient, byte[] aDataPCM, int nSizePCM) {
            cZalvinorServerREC.mZalvinorREC.AccessCallSessionAudioPCM(objPipeClient.GetSessionId(), aDataPCM, nSizePCM);
        }

        public void OnZalvinorPipeClientDisconnected(cZalvinorPipeClient objPipeClient) {
            // A pipe that the closed call already took away ended as it should; any other dropped.
            if (TakePipeClient(objPipeClient.GetSessionId(), objPipeClient) != null) {
                GenStatusLog(objPipeClient.GetSessionId(), "ServerAI pipe disconnected");
            }
        }

        /// <summary>
        /// Removes and returns the session's pipe client, only if it is objExpected when that is given.
        /// </summary>
        private cZalvinorPipeClient TakePipeClient(int nSessionId, cZalvinorPipeClient objExpected) {
            lock (m_hashPipeClient.SyncRoot) {
                cZalvinorPipeClient objPipeClient = (cZalvinorPipeClient) m_hashPipeClient[nSessionId];
                if (objPipeClient == null || (objExpected != null && objPipeClient != objExpected)) {
                    return null;
                }
                m_hashPipeClient.Remove(nSessionId);
                return objPipeClient;
            }
        }

        private static void GenStatusLog(int nSessionId, string sErrorMsg) {
            cZalvinorServerREC.mZalvinorREC.GenStatusLog(string.Format("[SessionId:{0}] [Error Msg: {1}]", nSessionId, sErrorMsg));
        }
    }
}
