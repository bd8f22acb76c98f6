using Rallerel.Gui.IUpdateClientKonfiguration;

namespace Rallerel.Bl.UpdateClient.FormMgr
{
    /// <summary>
    /// Hält das Hauptformular, das die Oberfläche beim Start einträgt.
    /// </summary>
    public class MainForm
    {
        public IMainConfigurationForm Instance { get; set; }
    }
}
