using Rallerel.Bl.UpdateClient;

namespace Rallerel.Gui.UpdateClientKonfiguration.Managers
{
    /// <summary>
    /// Verwaltet die Abläufe des Hauptformulars der UpdateClientKonfiguration.
    /// </summary>
    public static class ConfigurationFormManager
    {
        /// <summary>
        /// Sucht die Kopierschutzmodule, registriert die Programme danach neu, liest ihre Versionen
        /// und lädt die Programmliste; mit showProgressDialog wird dabei der Wartedialog gezeigt.
        /// </summary>
        public static void RefreshProgramsList(bool showProgressDialog)
        {
            if (showProgressDialog)
            {
                Forms.StatusDialog.ProgressText = "Die Programmliste wird aktualisiert...";
                Forms.StatusDialog.Show();
                System.Windows.Forms.Application.DoEvents();
            }
            try
            {
                UpdateClientManager.RefreshProgramsByCheckingDonglesAndSerials();
                UpdateClientManager.RefreshProgramVersions();
                Forms.ConfigurationForm.RefreshProgramList();
            }
            finally
            {
                if (showProgressDialog)
                    Forms.StatusDialog.Hide();
            }
        }
    }
}
