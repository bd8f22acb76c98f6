/*
 * Builds a fixed-size dialog whose buttons carry DialogResult values, so a caller's ShowDialog
 * returns OK or Cancel without any event handlers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rallerel.UpdateClient.ProgramModule
{
    /// <summary>
    /// Rückfrage vor der Installation eines Updates: OK startet sie, Abbrechen verschiebt sie.
    /// </summary>
    public class MessagePrompt : Form
    {
        public MessagePrompt()
        {
            Label lblText = new Label();
            Button btnOk = new Button();
            Button btnCancel = new Button();

            lblText.Text = "Das Update wird jetzt installiert.\n\nBitte beenden Sie das Programm an allen Arbeitsplätzen und bestätigen Sie mit OK.";
            lblText.Location = new Point(12, 12);
            lblText.Size = new Size(360, 70);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(216, 90);
            btnCancel.Text = "Abbrechen";
            btnCancel.DialogResult = DialogResult.Cancel;
            // With the default button width of 75, OK spans x 216 to 291 and Abbrechen spans 297
            // to 372, which leaves a 12-pixel right margin to match the label's left margin.
            btnCancel.Location = new Point(297, 90);

            Text = "Updateinstallation";
            ClientSize = new Size(384, 125);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            // Keeps the prompt above other windows while it waits.
            TopMost = true;
            AcceptButton = btnOk;
            // Enter triggers OK and Escape triggers Abbrechen; closing through the title bar also
            // yields Cancel.
            CancelButton = btnCancel;
            Controls.Add(lblText);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }
    }
}
