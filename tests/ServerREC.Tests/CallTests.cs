/*
 * Drives cZalvinorServerREC through its Peer* calls as a phone would, and checks what ends up on
 * disk and in the status log: one WAV file per call, the audio sent back by a ServerAI pipe, and
 * log lines when that pipe is missing or drops or no recording path exists. Each test restarts the
 * server through cTestServer, which clears the saved settings. Recording and pipe traffic finish
 * on other threads, so the tests poll with WaitFor before asserting. The last test runs
 * cZalvinorPipeClient on its own against a pipe with a fresh name.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ServerREC.Tests
{
    public class CallTests
    {
        /// <summary>
        /// Sent as raw PCM; together the two blocks are 4 + 6 = 10 bytes, the count the size checks
        /// below double.
        /// </summary>
        private static readonly byte[] BLOCK1 = { 1, 2, 3, 4 };
        private static readonly byte[] BLOCK2 = { 5, 6, 7, 8, 9, 10 };

        /// <summary>
        /// Lists every .wav under the folder, including the dated subfolders, and gives an empty
        /// array while the folder does not yet exist.
        /// </summary>
        private static string[] Recordings(string sFolder)
        {
            return Directory.Exists(sFolder) ? Directory.GetFiles(sFolder, "*.wav", SearchOption.AllDirectories) : new string[0];
        }

        [Fact]
        public void Call_IsRecordedWithTheAudioBackFromServerAI()
        {
            string sFolder = cTestServer.NewFolder();
            // The echo pipe server listens on the ServerAI pipe name before the server starts, so
            // each call can connect to it; Dispose at the end stops it from accepting more pipes.
            using (cEchoPipeServer objServerAI = new cEchoPipeServer(cZalvinorDefine.PIPE_NAME_SERVERAI, false))
            {
                cZalvinorServerREC objREC = cTestServer.Start(sFolder);

                int nSessionId = objREC.PeerIncomingCall("100", "200", cTestServer.LOCAL_IP, 5060);
                // A second call is open at the same time; Single below must then pick the first
                // call's file by its session-id suffix, and the count check shows one file per
                // call.
                int nSessionId2 = objREC.PeerIncomingCall("300", "200", cTestServer.LOCAL_IP, 5060);
                string sFile = Recordings(sFolder).Single(s => s.EndsWith("_" + nSessionId + ".wav"));
                // Recordings go into a subfolder named for today's date as yyyyMMdd under the root
                // given to Start.
                Assert.Equal(Path.Combine(sFolder, DateTime.Now.ToString("yyyyMMdd")), Path.GetDirectoryName(sFile));
                Assert.Equal(2, Recordings(sFolder).Length);

                objREC.PeerSendAudioPCM(nSessionId, BLOCK1);
                objREC.PeerSendAudioPCM(nSessionId, BLOCK2);
                // The 44-byte WAV header plus each sent byte twice: 44 + 2 × 10 = 64 bytes.
                // WaitFor gives up after about 5 seconds (100 × 50 ms) without failing, so the
                // asserts that follow decide the outcome.
                cTestServer.WaitFor(() => new FileInfo(sFile).Length >= 44 + 2 * (BLOCK1.Length + BLOCK2.Length));
                objREC.PeerHangup(nSessionId);
                // m_nClosed counts pipes the echo server has closed; 1 here means this hang-up
                // closed only this call's pipe while the second call's stays open.
                cTestServer.WaitFor(() => objServerAI.m_nClosed == 1);

                byte[] aWave = File.ReadAllBytes(sFile);
                Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(aWave, 0, 4));
                // In a WAV header, offset 24 holds the sample rate and offset 40 the data chunk
                // size, which must equal the bytes after the 44-byte header.
                Assert.Equal(8000, BitConverter.ToInt32(aWave, 24));
                Assert.Equal(aWave.Length - 44, BitConverter.ToInt32(aWave, 40));
                byte[] aSent = BLOCK1.Concat(BLOCK2).ToArray();
                byte[] aData = aWave.Skip(44).ToArray();
                Assert.Equal(2 * aSent.Length, aData.Length);
                // Both sides are sorted before comparing, so only which bytes occur and how often
                // is checked: each sent byte exactly twice, consistent with the sent audio and its
                // echo both being recorded; their order and interleaving are not checked.
                Assert.Equal(aSent.OrderBy(b => b).SelectMany(b => new[] { b, b }), aData.OrderBy(b => b));
                Assert.Equal(1, objServerAI.m_nClosed);
                // A normal hang-up must not log the pipe as disconnected; that message belongs to
                // a pipe that drops during the call.
                Assert.False(cTestServer.Logged("ServerAI pipe disconnected"));
                // Ends the second call too, so no call is left open when the echo server is
                // disposed.
                objREC.PeerHangup(nSessionId2);
            }
        }

        [Fact]
        public void WithoutServerAI_TheCallIsStillRecorded_AndThatIsLogged()
        {
            string sFolder = cTestServer.NewFolder();
            cZalvinorServerREC objREC = cTestServer.Start(sFolder);

            int nSessionId = objREC.PeerIncomingCall("100", "200", cTestServer.LOCAL_IP, 5060);
            objREC.PeerSendAudioPCM(nSessionId, BLOCK1);
            objREC.PeerHangup(nSessionId);

            Assert.True(cTestServer.Logged(string.Format("[SessionId:{0}] [Error Msg: ServerAI could not be connected]", nSessionId)));
            // With nothing listening on the ServerAI pipe the file still holds the sent audio
            // alone: 44 + 4 = 48 bytes, with no second copy.
            Assert.Equal(44 + BLOCK1.Length, new FileInfo(Recordings(sFolder).Single()).Length);
        }

        [Fact]
        public void ADroppedServerAIPipe_IsLogged()
        {
            // With bDrop the echo server closes each pipe after reading the first block instead of
            // echoing it, so the call sees its ServerAI pipe end.
            using (new cEchoPipeServer(cZalvinorDefine.PIPE_NAME_SERVERAI, true))
            {
                cZalvinorServerREC objREC = cTestServer.Start(cTestServer.NewFolder());
                int nSessionId = objREC.PeerIncomingCall("100", "200", cTestServer.LOCAL_IP, 5060);

                objREC.PeerSendAudioPCM(nSessionId, BLOCK1);

                string sLog = string.Format("[SessionId:{0}] [Error Msg: ServerAI pipe disconnected]", nSessionId);
                // The disconnect is noticed on another thread, so the log line is awaited before
                // the assert.
                cTestServer.WaitFor(() => cTestServer.Logged(sLog));
                Assert.True(cTestServer.Logged(sLog));
                objREC.PeerHangup(nSessionId);
            }
        }

        [Fact]
        public void WithNoRecordingPath_TheCallIsNotRecorded_AndThatIsLogged()
        {
            string sFileAsRoot = Path.GetTempFileName();
            // Two roots that cannot hold recordings: an empty string and the path of an existing
            // file, which cannot serve as a folder. For each, GenRecordingFilePath gives an empty
            // path, the call is still accepted and can be hung up, and the problem is logged with
            // the session id.
            foreach (string sRoot in new[] { "", sFileAsRoot })
            {
                Assert.Equal("", new cGenFileLocation().GenRecordingFilePath(1, sRoot));
                cZalvinorServerREC objREC = cTestServer.Start(sRoot);

                int nSessionId = objREC.PeerIncomingCall("100", "200", cTestServer.LOCAL_IP, 5060);

                Assert.True(cTestServer.Logged(string.Format("[SessionId:{0}] [Error Msg: Recording FilePath Could not be defined]", nSessionId)));
                Assert.True(objREC.PeerHangup(nSessionId));
            }
            // The temp file used as a root is still empty, so nothing was written into it.
            Assert.Equal(0, new FileInfo(sFileAsRoot).Length);
        }

        /// <summary>
        /// Collects what the pipe client hands back and notes when it learns the pipe ended;
        /// Take(nSizePCM) keeps only the filled part of the buffer, and each callback builds a new
        /// array.
        /// </summary>
        private class cPipeCallback : iZalvinorPipeClient
        {
            public byte[] m_aRecv = new byte[0];
            public bool m_bDisconnected;

            public void OnZalvinorPipeClientRecvPCM(cZalvinorPipeClient objPipeClient, byte[] aDataPCM, int nSizePCM)
            {
                m_aRecv = m_aRecv.Concat(aDataPCM.Take(nSizePCM)).ToArray();
            }

            public void OnZalvinorPipeClientDisconnected(cZalvinorPipeClient objPipeClient)
            {
                m_bDisconnected = true;
            }
        }

        [Fact]
        public void PipeClient_SendsReceivesAndLearnsOfTheEnd()
        {
            // A fresh pipe name means nothing is listening yet, so the first Connect must fail
            // once its 300 ms timeout runs out.
            string sPipeName = "ServerREC.Tests." + Guid.NewGuid().ToString("N");
            cPipeCallback objCallback = new cPipeCallback();
            cZalvinorPipeClient objClient = new cZalvinorPipeClient(7, objCallback);
            Assert.False(objClient.Connect(sPipeName, 300));

            using (cEchoPipeServer objServer = new cEchoPipeServer(sPipeName, false))
            {
                Assert.True(objClient.Connect(sPipeName, 1000));
                // Sends only the first 3 bytes of BLOCK2; the echo server returns them and the
                // callback receives exactly those 3.
                Assert.True(objClient.SendPCM(BLOCK2, 3));
                cTestServer.WaitFor(() => objCallback.m_aRecv.Length == 3);
                Assert.Equal(BLOCK2.Take(3), objCallback.m_aRecv);

                objClient.Disconnect();
                // Disconnect both raises the client's disconnected callback and closes the
                // server's end; after it, SendPCM reports failure.
                cTestServer.WaitFor(() => objCallback.m_bDisconnected && objServer.m_nClosed == 1);
                Assert.True(objCallback.m_bDisconnected);
                Assert.Equal(1, objServer.m_nClosed);
                Assert.False(objClient.SendPCM(BLOCK1, BLOCK1.Length));
            }
        }
    }
}
