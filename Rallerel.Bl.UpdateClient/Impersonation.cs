/*
 * Logs a Windows account on with LogonUser and impersonates it from the constructor on. Everything
 * the thread does until Revert then runs under that identity.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Meldet ein Windows-Benutzerkonto an und arbeitet bis Revert unter dessen Identität.
    /// </summary>
    public class Impersonation
    {
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error in the constructor report why LogonUser
        /// failed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string userName, string domain, string password, LogonType logonType, LogonProvider logonProvider, out IntPtr token);

        public WindowsIdentity identity;
        private WindowsImpersonationContext context;

        /// <summary>
        /// Wirft eine Win32Exception, wenn die Anmeldung scheitert.
        /// </summary>
        public Impersonation(string userName, string domain, string password)
        {
            IntPtr token;
            if (!LogonUser(userName, domain, password, LogonType.Interactive, LogonProvider.Default, out token))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            identity = new WindowsIdentity(token);
            context = identity.Impersonate();
        }

        public void Revert()
        {
            if (context != null)
            {
                context.Undo();
                // Clearing the context makes a second Revert do nothing instead of undoing twice.
                context = null;
            }
        }
    }
}
