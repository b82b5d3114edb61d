using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServerREC.Tests
{
    /// <summary>
    /// The program as Program.Main joins it: the main window makes mZalvinorREC. HOME is the tests'
    /// own (test.runsettings), so wiping the saved logins and lines touches no user's settings.
    /// </summary>
    static class cTestServer
    {
        public static readonly string LOCAL_IP = IPAddress.Loopback.ToString();
        public static ServerRECForm m_objForm;

        /// <summary>
        /// Starts the server afresh with nothing saved.
        /// </summary>
        public static cZalvinorServerREC Start(string sRecordingFolder)
        {
            if (m_objForm == null) m_objForm = new ServerRECForm();
            Registry.CurrentUser.DeleteSubKeyTree(cZalvinorDefine.REG_KEY_SERVERREC, false);
            return Restart(sRecordingFolder);
        }

        /// <summary>
        /// Stops and starts the server as the Stop and Start buttons do, keeping what is saved.
        /// </summary>
        public static cZalvinorServerREC Restart(string sRecordingFolder)
        {
            if (cZalvinorServerREC.mZalvinorREC.IsInitialized()) cZalvinorServerREC.mZalvinorREC.Stop();
            m_objForm.ListBoxStatus.Items.Clear();
            Assert.True(cZalvinorServerREC.mZalvinorREC.Start(LOCAL_IP, 5060, sRecordingFolder));
            return cZalvinorServerREC.mZalvinorREC;
        }

        /// <summary>
        /// A phone registers as a known login; the control gives the result after AuthRegister
        /// returns, so this waits for it after the "trying" line.
        /// </summary>
        public static void Register(string sUserName, string sPassword)
        {
            int nLines = m_objForm.ListBoxStatus.Items.Count;
            cZalvinorServerREC.mZalvinorREC.PeerRegisterUser(sUserName, sPassword, LOCAL_IP, 5060);
            WaitFor(() => m_objForm.ListBoxStatus.Items.Count == nLines + 2);
        }

        public static bool Logged(string sText)
        {
            return m_objForm.ListBoxStatus.Items.Cast<object>().ToArray().Any(o => o.ToString().Contains(sText));
        }

        public static void WaitFor(Func<bool> fnDone)
        {
            for (int i = 0; i < 100 && !fnDone(); i++) Thread.Sleep(50);
        }

        public static string NewFolder()
        {
            return Path.Combine(Path.GetTempPath(), "ServerREC.Tests", Guid.NewGuid().ToString("N"));
        }
    }

    /// <summary>
    /// A pipe server of the tests' own: it sends back what it receives, as ServerAI does, or with
    /// bDrop closes each pipe after the first block.
    /// </summary>
    class cEchoPipeServer : IDisposable
    {
        public int m_nClosed;
        private NamedPipeServerStream m_objWaiting;
        private volatile bool m_bStop;

        public cEchoPipeServer(string sPipeName, bool bDrop)
        {
            new Thread(() =>
            {
                while (!m_bStop)
                {
                    m_objWaiting = new NamedPipeServerStream(sPipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                    try { m_objWaiting.WaitForConnection(); } catch (Exception) { return; }
                    NamedPipeServerStream objPipe = m_objWaiting;
                    new Thread(() =>
                    {
                        byte[] aData = new byte[4096];
                        int nSize;
                        try
                        {
                            while ((nSize = objPipe.Read(aData, 0, aData.Length)) > 0 && !bDrop) objPipe.Write(aData, 0, nSize);
                        }
                        catch (Exception) { }
                        objPipe.Dispose();
                        Interlocked.Increment(ref m_nClosed);
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            Thread.Sleep(200);
        }

        public void Dispose()
        {
            m_bStop = true;
            m_objWaiting.Dispose();
        }
    }
}
