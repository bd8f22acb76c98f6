using System.Windows.Forms;

namespace Rallerel.Helpers.OpenFolderBrowser
{
    /// <summary>
    /// Dialog zur Auswahl eines Verzeichnisses.
    /// </summary>
    public class OpenFolderBrowser
    {
        /// <summary>
        /// Der Hinweistext über der Verzeichnisauswahl.
        /// </summary>
        public string descriptionText = "";

        /// <summary>
        /// Das gewählte Verzeichnis.
        /// </summary>
        public string DirectoryPath { get; private set; }

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = descriptionText;
                dialog.SelectedPath = DirectoryPath;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                    DirectoryPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
