// STAND-IN: ServerAI is the voice-AI server that ServerREC's calls reach over a named pipe, another
// program that can't be had here. This console program serves the same pipe, a connection a call,
// and sends back each block of PCM it receives.
using System;
using System.IO.Pipes;
using System.Threading;
using ServerREC;

namespace ServerAI
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("ServerAI stand-in: serving pipe " + cZalvinorDefine.PIPE_NAME_SERVERAI);
            while (true)
            {
                NamedPipeServerStream objPipe = new NamedPipeServerStream(cZalvinorDefine.PIPE_NAME_SERVERAI, PipeDirection.InOut,
                                                                          NamedPipeServerStream.MaxAllowedServerInstances);
                objPipe.WaitForConnection();
                new Thread(EchoPCM).Start(objPipe);
            }
        }

        static void EchoPCM(object objState)
        {
            using (NamedPipeServerStream objPipe = (NamedPipeServerStream) objState)
            {
                byte[] aDataPCM = new byte[4096];
                int nSizePCM;
                try
                {
                    while ((nSizePCM = objPipe.Read(aDataPCM, 0, aDataPCM.Length)) > 0)
                    {
                        objPipe.Write(aDataPCM, 0, nSizePCM);
                    }
                }
                catch (Exception)
                {
                    // The call's side closed the pipe.
                }
            }
            Console.WriteLine("ServerAI stand-in: a call's pipe closed");
        }
    }
}
