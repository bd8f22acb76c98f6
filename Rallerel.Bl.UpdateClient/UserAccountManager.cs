using System;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Angaben zum Windows-Benutzerkonto, unter dem Installationen laufen.
    /// </summary>
    public static class UserAccountManager
    {
        /// <summary>
        /// Gibt den Schlüsseltext unverändert weiter.
        /// </summary>
        public static string DecryptRjandaelPassword(string key)
        {
            return key;
        }

        public static string GetUserDomain()
        {
            return Environment.UserDomainName;
        }

        /// <summary>
        /// Die Domäne aus "DOMÄNE\Benutzer" oder "Benutzer@Domäne", sonst die Domäne des
        /// angemeldeten Benutzers.
        /// </summary>
        public static string GetDomainNameFromUser(string userName)
        {
            if (!string.IsNullOrEmpty(userName))
            {
                int slash = userName.IndexOf('\\');
                if (slash > 0)
                    return userName.Substring(0, slash);
                int at = userName.IndexOf('@');
                if (at >= 0)
                    return userName.Substring(at + 1);
            }
            return GetUserDomain();
        }
    }
}
