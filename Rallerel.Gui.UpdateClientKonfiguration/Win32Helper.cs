using System;
using System.Runtime.InteropServices;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// Die Klasse <c>Win32Helper</c> stellt Win32 P/Invoke-Methoden zur Verfügung.
    /// </summary>
    public class Win32Helper
    {
        private const UInt32 SC_CLOSE = 61536;
        private const UInt32 MF_BYCOMMAND = 0x00000000;
        private const UInt32 MF_GRAYED = 0x00000001;
        private const UInt32 MF_ENABLED = 0x00000000;

        /// <summary>
        /// Win32 P/Invoke-Methode
        /// </summary>
        /// <param name="WindowHandle">A hwnd.</param>
        /// <param name="bReset">The revert value.</param>
        /// <returns>An intptr.</returns>
        [DllImport("USER32", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr GetSystemMenu(IntPtr WindowHandle, Int32 bReset);

        /// <summary>
        /// Win32 P/Invoke-Methode
        /// </summary>
        /// <param name="hMenu">A hmenu.</param>
        /// <param name="uIDEnableItem">An uidenableitem.</param>
        /// <param name="uEnable">An uenable value.</param>
        /// <returns>A bool.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// Aktiviert den Schließen-Button im Formular.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="handle">A handle.</param>
        public static void EnableCloseButton(bool enabled, IntPtr handle)
        {
            // Passing 0 as bReset returns the window's current system menu without restoring the
            // default menu.
            IntPtr _systemMenu = GetSystemMenu(handle, 0);
            // SC_CLOSE is selected by command ID (MF_BYCOMMAND is 0). MF_ENABLED is also 0, so
            // enabling clears the greyed flag and disabling sets MF_GRAYED.
            EnableMenuItem(_systemMenu, SC_CLOSE, enabled ? MF_ENABLED : MF_GRAYED);
        }
    }
}
