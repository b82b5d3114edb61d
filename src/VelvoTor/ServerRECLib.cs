using System;
using System.Runtime.InteropServices;

namespace VelvoTor
{
    /// <summary>
    /// Call Session 의 Session Created 발생 이벤트 핸들러.
    /// </summary>
    /// <param name="SessionId"> Call Session Id </param>.
    /// <param name="ReasonCode"> Error code </param>.
    /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
    /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler([In] int SessionId, 
                                                                              [In] int ReasonCode);

   /// <summary>
   /// Call Session 의 Session 이 종료 될 때 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <param name="ReasonCode"> Error code </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionClosedEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionClosedEventHandler([In] int SessionId, 
                                                                              [In] int ReasonCode);

   /// <summary>
   /// Call Session 의 Incoming call 취소 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionCancelledEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionCancelledEventHandler([In] int SessionId);

   /// <summary>
   /// Call Session 의 연결 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
     /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler Delegate Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler([In] int SessionId);

   /// <summary>
   /// Call Session 의 대화 종료 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStopToCallSession Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionHangupEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionHangupEventHandler([In] int SessionId);

   /// <summary>
   /// Call Session 의 연결 유실 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionHangupEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionLostEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionLostEventHandler([In] int SessionId);

   /// <summary>
   /// Call Session 의 Error Log 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <param name="ErrorCode"> error code </param>.
   /// <param name="ErrorMsg"> error message </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStopToCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionHangupEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.CloseCallSession Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionErrorLogEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionErrorLogEventHandler([In] int SessionId, 
                                                                               [In] int ErrorCode, 
                                                                               [In, MarshalAs(UnmanagedType.BStr)]
                                                                                    string ErrorMsg);

   /// <summary>
   /// Call Session 의 Timeout 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStopToCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionHangupEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.CloseCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionErrorLogEventHandler Delegate Property"/>      
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionTimeoutEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionTimeoutEventHandler([In] int SessionId);

   /// <summary>
   /// Call Session 의 녹음된 음성 Data 통지 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <param name="DataREC"> 녹음된 음성 Data </param>.
   /// <param name="SizeREC"> 음성 Data 크기 </param>.
   /// <param name="TypeREC"> 음성 Data Format 값 </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionHangupEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.CloseCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionTimeoutEventHandler Delegate Property"/>                     
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStartToCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStopToCallSession Property"/>
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler([In] int SessionId, 
                                                                                       [In] long DataREC, 
                                                                                       [In] int SizeREC, 
                                                                                       [In] int TypeREC);

   /// <summary>
   /// Call Session 의 Peer 로부터 전송된 음성 Data 제공 이벤트 핸들러.
   /// </summary>
   /// <param name="SessionId"> Call Session Id </param>.
   /// <param name="AccessType"> Peer 로부터 전송된 음성 Data 의 Access Type 값 </param>. 
   /// <param name="DataPCM"> Peer 로부터 전송된 음성 Data </param>.
   /// <param name="SizePCM"> 음성 Data 크기 </param>.
   /// <param name="TypePCM"> 음성 Data Format 값 </param>.
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionCreatedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionClosedEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionConnectedEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AcceptCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RejectCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionRecordedWaveRECEventHandler Delegate Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionHangupEventHandler Delegate Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.CloseCallSession Property"/>
   /// <seealso cref="_IZalvinorServerRECEvents_OnCallSessionTimeoutEventHandler Delegate Property"/>                     
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStartToCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.RecordWaveStopToCallSession Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.PipeConnectCallSessionToServerAI Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.AccessCallSessionAudioPCM Property"/>
   /// <seealso cref="ZalvinorServerRECCtrl.PipeDisconnectCallSessionToServerAI Property"/>                        
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnCallSessionAccessAudioPCMEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnCallSessionAccessAudioPCMEventHandler([In] int SessionId, 
                                                                                     [In] int AccessType, 
                                                                                     [In] long DataPCM, 
                                                                                     [In] int SizePCM, 
                                                                                     [In] int TypePCM);

   /// <summary>
   /// UDP tunnel 로부터 공격이 감지 되었을 때 발생 이벤트 핸들러.
   /// </summary>
   /// <param name="AddrIP"> 공격자 IP address </param>.
   /// <param name="AddrPort"> 공격자 UDP Port </param>.
   /// <param name="AddrType"> Address Type </param>.
   [TypeIdentifier("9f672746-8cbc-4311-9c49-9910ca41c83a", "VelvoTor._IZalvinorServerRECEvents_OnAttackDetectedFloodSIPEventHandler")]
   public delegate void _IZalvinorServerRECEvents_OnAttackDetectedFloodSIPEventHandler([In, 
                                                                                         MarshalAs(UnmanagedType.BStr)]
                                                                                    string AddrIP, 
                                                                                    [In] int AddrPort, 
                                                                                    [In] int AddrType);
}
