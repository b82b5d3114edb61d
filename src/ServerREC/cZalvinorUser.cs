using System.Collections;

namespace ServerREC {
    /// <summary>
    /// Tracks configured users and how many are currently registered; the user list and the count
    /// are shared across all instances.
    /// </summary>
    class cZalvinorUser : cZalvinorHashTextData {
        private static cZalvinorUserList m_objUserList;
        private static int          m_nRegisterUserCount;
        private bool                m_bRegistered;

        public cZalvinorUser(string sUserName) {
            // The shared list is created lazily by the first instance; static handlers called
            // before any instance or ResetAll would find it null.
            if (m_objUserList == null) {
                m_objUserList = new cZalvinorUserList();
            }
            
            
        }

        public static void ResetAll() {
            // Clears the count and the list together so the count never refers to users that are
            // no longer listed.
            m_nRegisterUserCount = 0;
            m_objUserList = new cZalvinorUserList();
        }

        private static cZalvinorUser GetUser(string sUserName) {
            return m_objUserList.GetUser(sUserName);
        }

        /// <summary>
        /// User 의 Register Request 발생 이벤트 핸들러.
        /// </summary>
        /// <param name="sUserName"> User Name </param>.
        /// <param name="sDomain"> Domain Name </param>.
        /// <param name="sUserAgentName"> User Agent Name </param>.
        /// <param name="sFromIP"> Peer's IP Address </param>.
        /// <param name="nFromPort"> Peer's Port </param>.
        /// <param name="nRegId"> Register Id </param>.
        /// <seealso cref="RemoveUser Method"/>    
        /// <seealso cref="OnRegisterUserSuccess Method"/>
        /// <seealso cref="OnUnRegisterUser Method"/>    
        public static void OnRegisterUser(string sUserName, string sDomain, string sUserAgentName, string sFromIP, int nFromPort, int nRegId) {
            cZalvinorUser objUser = GetUser(sUserName);

            // Register requests from names not in the list are rejected with 404 and logged rather
            // than authenticated.
            if (objUser == null) {
                cZalvinorServerREC.mZalvinorREC.RejectRegister(nRegId, 404, "Not Found");
                cZalvinorServerREC.mZalvinorREC.GenStatusLog(sUserName + " user not found.");
                return;
            }

            objUser.OnRegister(sUserName, nRegId);
        }

        private void OnRegister(string sUserName, int nRegId) {
            // Known users are passed to authentication; success or failure arrives later through
            // OnRegisterUserSuccess or OnRegisterUserFailed.
            cZalvinorServerREC.mZalvinorREC.AuthRegister(nRegId);
            cZalvinorServerREC.mZalvinorREC.GenStatusLog(sUserName + " user trying to register.");
        }

     /// <summary>
     /// User 의 Register 결과 이벤트 핸들러.
     /// </summary>
     /// <param name="sUserName"> User Name </param>.
     /// <param name="sFromIP"> Peer's IP Address </param>.
     /// <param name="nFromPort"> Peer's Port </param>.
     /// <param name="nRegId"> Register Id </param>.
     /// <seealso cref="RemoveUser Method"/>    
     /// <seealso cref="OnRegisterUser Method"/>
     /// <seealso cref="OnUnRegisterUser Method"/>      
     /// <seealso cref="OnRegisterUserFailed Method"/>
     public static void OnRegisterUserSuccess(string sUserName, string sFromIP, int nFromPort, int nRegId) {
            cZalvinorUser objUser = GetUser(sUserName);

            if (objUser == null) {
                return;
            }

            objUser.OnRegisterSuccess(sUserName);
        }

     /// <summary>
     /// User 의 Register 결과 이벤트 핸들러.
     /// </summary>
     /// <param name="sUserName"> User Name </param>.
     /// <param name="sFromIP"> Peer's IP Address </param>.
     /// <param name="nFromPort"> Peer's Port </param>.
     /// <param name="nRegId"> Register Id </param>.
     /// <seealso cref="RemoveUser Method"/>    
     /// <seealso cref="OnRegisterUser Method"/>
     /// <seealso cref="OnUnRegisterUser Method"/>      
     /// <seealso cref="OnRegisterUserSuccess Method"/>    
     public static void OnRegisterUserFailed(string sUserName, string sFromIP, int nFromPort, int nRegId) {
            cZalvinorUser objUser = GetUser(sUserName);

            if (objUser == null) {
                return;
            }

            objUser.OnRegisterFailed(sUserName);
        }

     /// <summary>
     /// User 의 UnRegister 결과 이벤트 핸들러.
     /// </summary>
     /// <param name="sUserName"> User Name </param>.
     /// <seealso cref="RemoveUser Method"/>    
     /// <seealso cref="OnRegisterUser Method"/>
     /// <seealso cref="OnRegisterUserSuccess Method"/>    
     /// <seealso cref="OnRegisterUserFailed Method"/>            
        public static void OnUnRegisterUser(string sUserName) {
            cZalvinorUser objUser = GetUser(sUserName);

            if (objUser == null) {
                return;
            }

            objUser.OnUnRegister(sUserName);
        }
        
        private void OnRegisterSuccess(string sUserName) {
            // The count rises only on the first success, so re-registration refreshes do not count
            // a user twice.
            if (m_bRegistered == false) {
                m_nRegisterUserCount++;
            }

           m_bRegistered = true;
           cZalvinorServerREC.mZalvinorREC.GenStatusLog(sUserName + " user success to register.");
          
        }   
        private void OnRegisterFailed(string sUserName) { 
          cZalvinorServerREC.mZalvinorREC.GenStatusLog(sUserName + " user failed to register.");
        }  

        private void OnUnRegister(string sUserName) {
            // The count falls only if the user was registered, so a repeated unregister cannot
            // drive it below the real number.
            if (m_bRegistered == true) {
                m_nRegisterUserCount--;
            }

            m_bRegistered = false;
            cZalvinorServerREC.mZalvinorREC.GenStatusLog(sUserName + " user unregistered successfully.");
        }

        /// <summary>
        /// User 를 등록한다.
        /// </summary>
        /// <param name="sUserName"> User Name </param>.
        /// <param name="sPassword"> 비밀 번호 </param>.
        /// <param name="sAudioCodecList"> Audio Codec 목록 </param>.
        /// <seealso cref="RemoveUser Method"/>        
        /// <seealso cref="OnRegisterUser Method"/>
        /// <seealso cref="OnRegisterUserSuccess Method"/>    
        /// <seealso cref="OnUnRegisterUser Method"/>
        public static bool AddUser(string sUserName, string sPassword, string sAudioCodecList) {
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized() == false || sUserName.Length == 0) {
                return false;
            }
            
            // Remove-then-add replaces an existing user; RemoveUser takes a registered user out of
            // the shared count, so its phone is counted once when it registers again.
            string sOldPassword = null;
            string sOldAudioCodecList = "";
            cStoreUser.GetUser(sUserName, ref sOldPassword, ref sOldAudioCodecList);
            RemoveUser(sUserName);

            if (cZalvinorServerREC.mZalvinorREC.AddUser(sUserName, sPassword, sAudioCodecList) == false) {
                // A refused replace keeps the stored user, so it is loaded again at the next start.
                if (sOldPassword != null) {
                    cStoreUser.AddUser(sUserName, sOldPassword, sOldAudioCodecList);
                }
                return false;
            }

            // The list and storage are updated only after the control accepted the user.
            m_objUserList.AddUser(sUserName);    
            cStoreUser.AddUser(sUserName, sPassword, sAudioCodecList);
            return true;
        }

        /// <summary>
        /// User 를 삭제한다.
        /// </summary>
        /// <param name="sUserName"> User Name </param>.
        /// <seealso cref="AddUser Method"/>        
        /// <seealso cref="OnRegisterUser Method"/>
        public static void RemoveUser(string sUserName) {
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized() == false || sUserName.Length == 0) {
                return;
            }
            
            cZalvinorUser objUser = GetUser(sUserName);
            if (objUser != null && objUser.m_bRegistered == true) {
                m_nRegisterUserCount--;
            }

            cZalvinorServerREC.mZalvinorREC.RemoveUser(sUserName);
            m_objUserList.RemoveUser(sUserName);
            cStoreUser.RemoveUser(sUserName);
        }

        public static void LoadUser() {
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized() == false) {
                return;
            }

            ArrayList arrUser = new ArrayList();
            cStoreUser.GetUserAll(ref arrUser);

            if (arrUser.Count == 0) {
                return;
            }

            // These are reused across iterations, so a field GetUser does not set keeps the
            // previous user's value.
            string sPassword = "";
            string sAudioCodecList = "";

            foreach (string sUserName in arrUser) {
                cStoreUser.GetUser(sUserName, ref sPassword, ref sAudioCodecList);
                // Each AddUser rewrites the stored user while loading; the name list was already
                // read into arrUser.
                AddUser(sUserName, sPassword, sAudioCodecList);
            }
        }

        /// <summary>
        /// Reflects success and unregister events since the last ResetAll, not a fresh query of the
        /// control.
        /// </summary>
        public static int GetRegisteredUserCount() {
            return m_nRegisterUserCount;
        }
     
    }
}
