namespace Rallerel.Dal.IUpdateClient
{
    /// <summary>
    /// Die Updateeinstellungen eines Programms (implementiert von UpdateClient.SettingsRow).
    /// </summary>
    public interface ISettings
    {
    }
}
