using System;
using System.IO;

namespace ServerREC {
    /// <summary>
    /// Makes the path of a call's recording: a new .wav file in a folder of the day under the
    /// recording folder.
    /// </summary>
    class cGenFileLocation {
        /// <summary>
        /// Creates the day's folder and returns the file's full path; an empty string when the root
        /// is empty or the folder can't be made.
        /// </summary>
        public string GenRecordingFilePath(int nSessionId, string sRecordingRoot) {
            if (sRecordingRoot.Length == 0) {
                return "";
            }

            DateTime dtNow = DateTime.Now;
            try {
                string sFolder = Path.Combine(sRecordingRoot, dtNow.ToString("yyyyMMdd"));
                Directory.CreateDirectory(sFolder);
                return Path.Combine(sFolder, string.Format("{0}_{1}.wav", dtNow.ToString("HHmmss"), nSessionId));
            }
            catch (Exception) {
                return "";
            }
        }
    }
}
