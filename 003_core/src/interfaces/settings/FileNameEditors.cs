/*
 * Groups file-name editors for settings whose open-file dialogs filter for .wav sound files or
 * .cwss workspace files, with a localized label placed before each pattern.
 */
using System.Text;
using System.Windows.Forms.Design;
using Msg = utils.resources.ResourceConverter;

namespace interfaces.settings {
    public class FileNameEditors {
        #region  Editor for work space


        public class SoundFileNameEditors : FileNameEditor {
            protected override void InitializeDialog(System.Windows.Forms.OpenFileDialog openFileDialog) {
                // Lets the dialog accept the name of a file that does not exist yet.
                openFileDialog.CheckFileExists = false;
                openFileDialog.Filter = Msg.GetString("SF0003") + @"(*.wav)|*.wav";
            }
        }

        public class WorkSpaceFileNameEditors : FileNameEditor {
            protected override void InitializeDialog(System.Windows.Forms.OpenFileDialog openFileDialog) {
                openFileDialog.CheckFileExists = false;
                openFileDialog.Filter = Msg.GetString("WSFE0003") + @"(*.cwss)|*.cwss";
            }
        }

        #endregion

    }
}
