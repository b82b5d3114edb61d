/*
 * Extends the recording control with this program's handlers: the constructor subscribes the user
 * and line events to static handlers on cZalvinorUser and cZalvinorLine, and the call events to
 * one cZalvinorCallSession. Start initializes the control and then reloads users and lines from
 * storage; Stop uninitializes it. Audio events arrive with a native pointer, and OnAccessAudioPCM
 * copies the bytes into a managed array before passing them to the call session. Status text from
 * any part of the program goes through GenStatusLog to the main window.
 */
using System;
using System.Runtime.InteropServices;
using VelvoTor;

namespace ServerREC {
    /// <summary>
    /// The recording control with the project's handlers joined to its events. mZalvinorREC is the
    /// one the whole program uses; it is made with the main window, before the window shows.
    /// </summary>
    class cZalvinorServerREC : ZalvinorServerRECCtrl {
        /// <summary>
        /// This is set once, by the main window's constructor; anything that reads it before then
        /// gets null.
        /// </summary>
        public static cZalvinorServerREC mZalvinorREC;

        private ServerRECForm        m_objForm;
        private cZalvinorCallSession m_objCallSession = new cZalvinorCallSession();
        private bool                 m_bInitialized;
        private string               m_sRecordingFolder = "";

        public cZalvinorServerREC(ServerRECForm objForm) {
            m_objForm = objForm;

            OnRegisterUser         += new _IZalvinorServerRECEvents_OnRegisterUserEventHandler(cZalvinorUser.OnRegisterUser);
            OnRegisterUserSuccess  += new _IZalvinorServerRECEvents_OnRegisterUserSuccessEventHandler(cZalvinorUser.OnRegisterUserSuccess);
            OnRegisterUserFailed   += new _IZalvinorServerRECEvents_OnRegisterUserFailedEventHandler(cZalvinorUser.OnRegisterUserFailed);
            OnUnRegisterUser       += new _IZalvinorServerRECEvents_OnUnRegisterUserEventHandler(cZalvinorUser.OnUnRegisterUser);
            OnLineRegisterTrying   += new _IZalvinorServerRECEvents_OnLineRegisterTryingEventHandler(cZalvinorLine.OnLineRegisterTrying);
            OnLineRegisterFailed   += new _IZalvinorServerRECEvents_OnLineRegisterFailedEventHandler(cZalvinorLine.OnLineRegisterFailed);
            OnLineRegisterSuccess  += new _IZalvinorServerRECEvents_OnLineRegisterSuccessEventHandler(cZalvinorLine.OnLineRegisterSuccess);
            OnIncomingCall         += new _IZalvinorServerRECEvents_OnIncomingCallEventHandler(m_objCallSession.OnIncomingCall);
            OnCallSessionCreated   += new _IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler(m_objCallSession.OnCallSessionCreated);
            OnCallSessionClosed    += new _IZalvinorServerRECEvents_OnCallSessionClosedEventHandler(m_objCallSession.OnCallSessionClosed);
            OnCallSessionConnected += new _IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler(m_objCallSession.OnCallSessionConnected);
            OnCallSessionAccessAudioPCM += new _IZalvinorServerRECEvents_OnCallSessionAccessAudioPCMEventHandler(OnAccessAudioPCM);
        }

        /// <summary>
        /// Starts the control, then loads the saved logins and lines into it.
        /// </summary>
        public bool Start(string sListenAddr, int nListenPort, string sRecordingFolder) {
            if (Initialize(sListenAddr, nListenPort) == false) {
                GenStatusLog(string.Format("Server could not be started on {0}:{1}.", sListenAddr, nListenPort));
                return false;
            }

            GenStatusLog(string.Format("Server started on {0}:{1}.", sListenAddr, nListenPort));
            // The control is marked initialized only after Initialize succeeds, and users and
            // lines are reloaded on every start because the control's UnInitialize clears them.
            m_bInitialized     = true;
            m_sRecordingFolder = sRecordingFolder;
            cZalvinorUser.ResetAll();
            cZalvinorUser.LoadUser();
            cZalvinorLine.LoadLine();
            return true;
        }

        public void Stop() {
            // UnInitialize hangs up every open session, which closes its recording and raises
            // OnCallSessionClosed, before it clears users and lines.
            UnInitialize();
            m_bInitialized = false;
            GenStatusLog("Server stopped.");
        }

        public bool IsInitialized() {
            return m_bInitialized;
        }

        public string GetRecordingFolder() {
            return m_sRecordingFolder;
        }

        /// <summary>
        /// Adds a line to the main window's status list; any thread may call it.
        /// </summary>
        public void GenStatusLog(string sStatusData) {
            // This runs on whatever thread raised the event; the form does the switch to the UI
            // thread.
            m_objForm.AddStatusLog(sStatusData);
        }

        private void OnAccessAudioPCM(int nSessionId, int nAccessType, long nDataPCM, int nSizePCM, int nTypePCM) {
            byte[] aDataPCM = new byte[nSizePCM];
            // nDataPCM is an address that is valid only during the event, since the raising side
            // frees it once the handler returns, so the bytes are copied out here; for example, a
            // 320-byte block becomes a new 320-byte array.
            Marshal.Copy(new IntPtr(nDataPCM), aDataPCM, 0, nSizePCM);
            m_objCallSession.OnCallSessionAccessAudioPCM(nSessionId, nAccessType, aDataPCM, nSizePCM);
        }
    }
}
