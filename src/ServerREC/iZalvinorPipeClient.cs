/*
 * Callbacks a pipe client raises: received PCM data with its size, and disconnection.
 */
namespace ServerREC {
    public interface iZalvinorPipeClient {
        void OnZalvinorPipeClientRecvPCM(cZalvinorPipeClient objPipeClient, byte[] aDataPCM, int nSizePCM);

        void OnZalvinorPipeClientDisconnected(cZalvinorPipeClient objPipeClient);
    }
}
