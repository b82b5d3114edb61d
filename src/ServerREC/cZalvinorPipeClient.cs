using System;
using System.IO.Pipes;
using System.Threading;

namespace ServerREC {
    /// <summary>
    /// A call session's named pipe to ServerAI: PCM is sent on the caller's thread, and a thread of
    /// its own hands what comes back to the iZalvinorPipeClient until the pipe ends.
    /// </summary>
    public class cZalvinorPipeClient {
        private NamedPipeClientStream m_objPipe;
        private iZalvinorPipeClient   m_objCallback;
        private int                   m_nSessionId;

        public cZalvinorPipeClient(int nSessionId, iZalvinorPipeClient objCallback) {
            m_nSessionId  = nSessionId;
            m_objCallback = objCallback;
        }

        public int GetSessionId() {
            return m_nSessionId;
        }

        /// <summary>
        /// Connects to the pipe within nTimeout milliseconds and starts reading; false when no
        /// server answers.
        /// </summary>
        public bool Connect(string sPipeName, int nTimeout) {
            m_objPipe = new NamedPipeClientStream(".", sPipeName, PipeDirection.InOut);
            try {
                m_objPipe.Connect(nTimeout);
            }
            catch (Exception) {
                m_objPipe.Dispose();
                return false;
            }

            Thread objThread = new Thread(RecvThread);
            objThread.IsBackground = true;
            objThread.Start();
            return true;
        }

        public bool SendPCM(byte[] aDataPCM, int nSizePCM) {
            try {
                m_objPipe.Write(aDataPCM, 0, nSizePCM);
                m_objPipe.Flush();
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        public void Disconnect() {
            m_objPipe.Dispose();
        }

        private void RecvThread() {
            byte[] aDataPCM = new byte[4096];
            try {
                int nSizePCM;
                while ((nSizePCM = m_objPipe.Read(aDataPCM, 0, aDataPCM.Length)) > 0) {
                    m_objCallback.OnZalvinorPipeClientRecvPCM(this, aDataPCM, nSizePCM);
                }
            }
            catch (Exception) {
                // A pipe closed under the read ends it like a pipe closed by ServerAI.
            }
            m_objCallback.OnZalvinorPipeClientDisconnected(this);
        }
    }
}
