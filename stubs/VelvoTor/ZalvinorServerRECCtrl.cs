// STAND-IN: ZalvinorServerRECCtrl is the vendor's SIP recording engine, an ActiveX control that
// can't be had here. This plain class keeps the members ServerREC calls and the state they set
// (users, lines, register requests, call sessions, WAV recordings) and raises the control's events.
// It speaks no SIP: the Peer* calls play the phones and trunks that would talk to it, so tests and
// tries can drive the jobs. Every call on a control that is not initialized fails.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace VelvoTor
{
   /// <summary>
   /// User 의 Register Request 발생 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnRegisterUserEventHandler([In] string UserName, [In] string Domain,
                                                                          [In] string UserAgentName, [In] string FromIP,
                                                                          [In] int FromPort, [In] int RegId);

   /// <summary>
   /// User 의 Register 성공 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnRegisterUserSuccessEventHandler([In] string UserName, [In] string FromIP,
                                                                                 [In] int FromPort, [In] int RegId);

   /// <summary>
   /// User 의 Register 실패 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnRegisterUserFailedEventHandler([In] string UserName, [In] string FromIP,
                                                                                [In] int FromPort, [In] int RegId);

   /// <summary>
   /// User 의 UnRegister 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnUnRegisterUserEventHandler([In] string UserName);

   /// <summary>
   /// 라인의 서버 등록 시도 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnLineRegisterTryingEventHandler([In] string LineName);

   /// <summary>
   /// 라인의 서버 등록 성공 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnLineRegisterSuccessEventHandler([In] string LineName);

   /// <summary>
   /// 라인의 서버 등록 실패 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnLineRegisterFailedEventHandler([In] string LineName, [In] int StatusCode,
                                                                                [In] string ReasonPhrase);

   /// <summary>
   /// Incoming call 발생 이벤트 핸들러 (stand-in).
   /// </summary>
   public delegate void _IZalvinorServerRECEvents_OnIncomingCallEventHandler([In] int SessionId, [In] string CallerName,
                                                                          [In] string CallerId, [In] string CalleeName,
                                                                          [In] string CalleeId, [In] string DialNo,
                                                                          [In] int FromPeerType, [In] string FromPeerName,
                                                                          [In] string UserAgentName, [In] string RecXML,
                                                                          [In] string FromIP, [In] int FromPort);

   public class ZalvinorServerRECCtrl
   {
      public event _IZalvinorServerRECEvents_OnRegisterUserEventHandler OnRegisterUser;
      public event _IZalvinorServerRECEvents_OnRegisterUserSuccessEventHandler OnRegisterUserSuccess;
      public event _IZalvinorServerRECEvents_OnRegisterUserFailedEventHandler OnRegisterUserFailed;
      public event _IZalvinorServerRECEvents_OnUnRegisterUserEventHandler OnUnRegisterUser;
      public event _IZalvinorServerRECEvents_OnLineRegisterTryingEventHandler OnLineRegisterTrying;
      public event _IZalvinorServerRECEvents_OnLineRegisterSuccessEventHandler OnLineRegisterSuccess;
      public event _IZalvinorServerRECEvents_OnLineRegisterFailedEventHandler OnLineRegisterFailed;
      public event _IZalvinorServerRECEvents_OnIncomingCallEventHandler OnIncomingCall;
      public event _IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler OnCallSessionCreated;
      public event _IZalvinorServerRECEvents_OnCallSessionClosedEventHandler OnCallSessionClosed;
      public event _IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler OnCallSessionConnected;
      public event _IZalvinorServerRECEvents_OnCallSessionAccessAudioPCMEventHandler OnCallSessionAccessAudioPCM;

      private class cCallSession
      {
         public bool m_bConnected;
         public FileStream m_objWave;
      }

      private bool      m_bInitialized;
      private string    m_sListenAddr  = "";
      private int       m_nLastId;
      private Hashtable m_hashUser     = new Hashtable();   // user name -> { password, codecs }
      private Hashtable m_hashLine     = new Hashtable();   // line name -> its fields
      private Hashtable m_hashRegister = new Hashtable();   // register id -> { user name, password, IP, port }
      private Hashtable m_hashSession  = Hashtable.Synchronized(new Hashtable());   // session id -> cCallSession

      public bool Initialize(string sListenAddr, int nListenPort)
      {
         IPAddress objAddr;
         if (m_bInitialized || !IPAddress.TryParse(sListenAddr, out objAddr) || nListenPort <= 0 || nListenPort > 65535)
            return false;
         m_sListenAddr = sListenAddr;
         m_bInitialized = true;
         return true;
      }

      public void UnInitialize()
      {
         foreach (int nSessionId in new ArrayList(m_hashSession.Keys))
            PeerHangup(nSessionId);
         m_hashUser.Clear();
         m_hashLine.Clear();
         m_hashRegister.Clear();
         m_bInitialized = false;
      }

      public bool AddUser(string sUserName, string sPassword, string sAudioCodecList)
      {
         if (!m_bInitialized)
            return false;
         m_hashUser[sUserName] = new string[] { sPassword, sAudioCodecList };
         return true;
      }

      public bool RemoveUser(string sUserName)
      {
         if (!m_bInitialized || !m_hashUser.ContainsKey(sUserName))
            return false;
         m_hashUser.Remove(sUserName);
         return true;
      }

      /// <summary>
      /// Checks the request's password against the user's; the result event follows on another
      /// thread, after this returns, as the engine answers later.
      /// </summary>
      public bool AuthRegister(int nRegId)
      {
         object[] aRequest = TakeRegister(nRegId);
         if (aRequest == null)
            return false;
         string sUserName = (string) aRequest[0];
         string[] aUser = (string[]) m_hashUser[sUserName];
         bool bSuccess = aUser != null && aUser[0] == (string) aRequest[1];
         ThreadPool.QueueUserWorkItem(delegate
         {
            if (bSuccess && OnRegisterUserSuccess != null) OnRegisterUserSuccess(sUserName, (string) aRequest[2], (int) aRequest[3], nRegId);
            if (!bSuccess && OnRegisterUserFailed != null) OnRegisterUserFailed(sUserName, (string) aRequest[2], (int) aRequest[3], nRegId);
         });
         return true;
      }

      public bool RejectRegister(int nRegId, int nStatusCode, string sReasonPhrase)
      {
         return TakeRegister(nRegId) != null;
      }

      private object[] TakeRegister(int nRegId)
      {
         object[] aRequest = m_bInitialized ? (object[]) m_hashRegister[nRegId] : null;
         m_hashRegister.Remove(nRegId);
         return aRequest;
      }

      public bool AddLine(string sLineName, int nLineType, string sDisplayName, string sUserName, string sAuthUser,
                          string sAuthPwd, string sDomain, string sServerAddr, int nServerPort, string sAudioCodecList)
      {
         if (!m_bInitialized || nServerPort <= 0 || nServerPort > 65535)
            return false;
         m_hashLine[sLineName] = new object[] { nLineType, sAuthUser, sAuthPwd, sServerAddr, nServerPort, sAudioCodecList };
         return true;
      }

      public bool RemoveLine(string sLineName)
      {
         if (!m_bInitialized || !m_hashLine.ContainsKey(sLineName))
            return false;
         m_hashLine.Remove(sLineName);
         return true;
      }

      public bool RegisterLine(string sLineName, int nExpires)
      {
         if (!m_bInitialized || !m_hashLine.ContainsKey(sLineName))
            return false;
         if (OnLineRegisterTrying != null) OnLineRegisterTrying(sLineName);
         return true;
      }

      public bool AcceptCallSession(int nSessionId)
      {
         cCallSession objSession = GetSession(nSessionId);
         if (objSession == null || objSession.m_bConnected)
            return false;
         objSession.m_bConnected = true;
         if (OnCallSessionConnected != null) OnCallSessionConnected(nSessionId);
         return true;
      }

      public bool RejectCallSession(int nSessionId, int nStatusCode, string sReasonPhrase)
      {
         return CloseSession(nSessionId, nStatusCode);
      }

      /// <summary>
      /// Opens a WAV file (PCM, 8000 Hz, 16-bit, mono) at sFileName that takes both sides of the call.
      /// </summary>
      public bool RecordWaveStartToCallSession(int nSessionId, string sFileName)
      {
         cCallSession objSession = GetSession(nSessionId);
         if (objSession == null)
            return false;
         try
         {
            FileStream objWave = new FileStream(sFileName, FileMode.Create, FileAccess.Write);
            WriteWaveHeader(objWave, 0);
            lock (objSession) objSession.m_objWave = objWave;
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }

      /// <summary>
      /// PCM played into the call; it goes to the recording beside the peer's own.
      /// </summary>
      public bool AccessCallSessionAudioPCM(int nSessionId, byte[] aDataPCM, int nSizePCM)
      {
         cCallSession objSession = GetSession(nSessionId);
         if (objSession == null)
            return false;
         lock (objSession)
            if (objSession.m_objWave != null) objSession.m_objWave.Write(aDataPCM, 0, nSizePCM);
         return true;
      }

      // ---- Peer side: what the phones and trunks would send over SIP ----

      /// <summary>
      /// A phone sends REGISTER as sUserName; returns the register id, 0 when not initialized.
      /// </summary>
      public int PeerRegisterUser(string sUserName, string sPassword, string sFromIP, int nFromPort)
      {
         if (!m_bInitialized)
            return 0;
         int nRegId = ++m_nLastId;
         m_hashRegister[nRegId] = new object[] { sUserName, sPassword, sFromIP, nFromPort };
         if (OnRegisterUser != null) OnRegisterUser(sUserName, m_sListenAddr, "StandInPhone", sFromIP, nFromPort, nRegId);
         return nRegId;
      }

      public void PeerUnRegisterUser(string sUserName)
      {
         if (m_bInitialized && OnUnRegisterUser != null)
            OnUnRegisterUser(sUserName);
      }

      /// <summary>
      /// The line's registrar answers its REGISTER: 200 is success, any other code a failure.
      /// </summary>
      public bool PeerLineRegisterResponse(string sLineName, int nStatusCode, string sReasonPhrase)
      {
         if (!m_bInitialized || !m_hashLine.ContainsKey(sLineName))
            return false;
         if (nStatusCode == 200)
         {
            if (OnLineRegisterSuccess != null) OnLineRegisterSuccess(sLineName);
         }
         else if (OnLineRegisterFailed != null) OnLineRegisterFailed(sLineName, nStatusCode, sReasonPhrase);
         return true;
      }

      /// <summary>
      /// A call comes in; returns its new session id, 0 when not initialized.
      /// </summary>
      public int PeerIncomingCall(string sCallerId, string sCalleeId, string sFromIP, int nFromPort)
      {
         if (!m_bInitialized)
            return 0;
         int nSessionId = ++m_nLastId;
         m_hashSession[nSessionId] = new cCallSession();
         if (OnCallSessionCreated != null) OnCallSessionCreated(nSessionId, 0);
         if (OnIncomingCall != null)
            OnIncomingCall(nSessionId, sCallerId, sCallerId, sCalleeId, sCalleeId, sCalleeId, 0, "", "StandInPhone", "", sFromIP, nFromPort);
         return nSessionId;
      }

      /// <summary>
      /// The peer sends a block of PCM: it is recorded and handed on with a pointer to a copy.
      /// </summary>
      public bool PeerSendAudioPCM(int nSessionId, byte[] aDataPCM)
      {
         if (!AccessCallSessionAudioPCM(nSessionId, aDataPCM, aDataPCM.Length))
            return false;
         IntPtr pDataPCM = Marshal.AllocHGlobal(aDataPCM.Length);
         try
         {
            Marshal.Copy(aDataPCM, 0, pDataPCM, aDataPCM.Length);
            if (OnCallSessionAccessAudioPCM != null) OnCallSessionAccessAudioPCM(nSessionId, 0, pDataPCM.ToInt64(), aDataPCM.Length, 0);
         }
         finally
         {
            Marshal.FreeHGlobal(pDataPCM);
         }
         return true;
      }

      public bool PeerHangup(int nSessionId)
      {
         return CloseSession(nSessionId, 0);
      }

      private cCallSession GetSession(int nSessionId)
      {
         return m_bInitialized ? (cCallSession) m_hashSession[nSessionId] : null;
      }

      private bool CloseSession(int nSessionId, int nReasonCode)
      {
         cCallSession objSession = GetSession(nSessionId);
         if (objSession == null)
            return false;
         m_hashSession.Remove(nSessionId);
         lock (objSession)
         {
            if (objSession.m_objWave != null)
            {
               WriteWaveHeader(objSession.m_objWave, (int) objSession.m_objWave.Length - 44);
               objSession.m_objWave.Close();
               objSession.m_objWave = null;
            }
         }
         if (OnCallSessionClosed != null) OnCallSessionClosed(nSessionId, nReasonCode);
         return true;
      }

      private static void WriteWaveHeader(FileStream objWave, int nDataSize)
      {
         BinaryWriter objWriter = new BinaryWriter(objWave);
         objWave.Seek(0, SeekOrigin.Begin);
         objWriter.Write(Encoding.ASCII.GetBytes("RIFF"));
         objWriter.Write(36 + nDataSize);
         objWriter.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
         objWriter.Write(16);
         objWriter.Write((short) 1);      // PCM
         objWriter.Write((short) 1);      // mono
         objWriter.Write(8000);           // samples a second
         objWriter.Write(16000);          // bytes a second
         objWriter.Write((short) 2);      // block align
         objWriter.Write((short) 16);     // bits a sample
         objWriter.Write(Encoding.ASCII.GetBytes("data"));
         objWriter.Write(nDataSize);
         objWriter.Flush();
         objWave.Seek(0, SeekOrigin.End);
      }
   }
}
