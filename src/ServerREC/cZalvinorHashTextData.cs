namespace ServerREC {
    /// <summary>
    /// Base of the objects that cZalvinorUserList keeps by name; it holds nothing of its own.
    /// </summary>
    class cZalvinorHashTextData {
    }
}
