/*
 * Keeps cZalvinorUser objects by name in a synchronized Hashtable; adding an existing name
 * replaces its object with a new one, and GetUser returns null for an unknown name.
 */
using System.Collections;

namespace ServerREC {
    /// <summary>
    /// The configured users by name.
    /// </summary>
    class cZalvinorUserList {
        private Hashtable m_hashUser = Hashtable.Synchronized(new Hashtable());

        public cZalvinorUser GetUser(string sUserName) {
            return (cZalvinorUser) m_hashUser[sUserName];
        }

        public void AddUser(string sUserName) {
            m_hashUser[sUserName] = new cZalvinorUser(sUserName);
        }

        public void RemoveUser(string sUserName) {
            m_hashUser.Remove(sUserName);
        }
    }
}
