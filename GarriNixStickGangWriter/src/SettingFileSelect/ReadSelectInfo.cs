/*
 * Holds one selection: a list of socket-number and checked pairs, plus a read file name.
 * SetSelectedItem sets both, and internal properties read them back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarriNix.StickGangWriter.StickWriterAccess;
namespace GarriNix.StickGangWriter.SettingFileSelect {
    public class ReadSelectInfo {
        private List<KeyValuePair<int, bool>> socketChkList;
        private string readFileName;
        internal List<KeyValuePair<int, bool>> SocktChkList {
            get { return socketChkList; }
        }
        internal string ReadFileName {
            get { return readFileName; }
        }
        /// <summary>
        /// socketChkList stays null until SetSelectedItem is called.
        /// </summary>
        public ReadSelectInfo() {
            readFileName = "";
        }
        public void SetSelectedItem(List<KeyValuePair<int, bool>> socketSts, string readFile) {
            socketChkList = socketSts;
            readFileName = readFile;
        }
    }
}
