using System;

namespace Rallerel.Bl.UpdateClient.UpdateMgr
{
    /// <summary>
    /// Bit flags, so several connection states can be combined, e.g. LAN|PROXY = 0x6.
    /// </summary>
    [Flags]
    public enum InternetConnectionState : int
    {
        INTERNET_CONNECTION_MODEM = 0x1,
        INTERNET_CONNECTION_LAN = 0x2,
        INTERNET_CONNECTION_PROXY = 0x4,
        INTERNET_RAS_INSTALLED = 0x10,
        INTERNET_CONNECTION_OFFLINE = 0x20,
        INTERNET_CONNECTION_CONFIGURED = 0x40
    }

    /// <summary>
    /// These flags can be combined. The comment on each member states its effect.
    /// </summary>
    [Flags]
    public enum InternetDialFlags
    {
        INTERNET_DIAL_FORCE_ONLINE = 0x1000,/* force online even if already online */
				INTERNET_DIAL_FORCE_PROMPT = 0x2000,/* force the user to be prompted. */
				INTERNET_DIAL_SHOW_OFFLINE = 0x4000,/* show the offline prompt. */
				INTERNET_DIAL_UNATTENDED = 0x8000  /* don't let anything pop up */
    }
}
