/*
 * Stores update schedules per application installation, together with the web service addresses
 * each schedule uses, a user account, an admin password and install-reminder intervals.
 * Registering a schedule creates a settings row with a new id and links it to the application
 * through an ApplicationSettings row. It also adds one address row and one link row per URL, and
 * returns the new settings id for later calls. The daily and weekly variants of Register and
 * Change each funnel into one private method, and both share SetUpdateSettings so every path
 * writes the same six columns. Every write ends with UpdateClientStore.Save().
 */
using System;
using System.Collections.Generic;
using Rallerel.Dal.UpdateClient;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace Rallerel.Bl.UpdateClient
{
    public static partial class DbAccess
    {
        /// <summary>
        /// Updateeinstellungen, Webserviceadressen, Benutzerkonto, Administratoranmeldung und
        /// Installationserinnerung im lokalen Speicher.
        /// </summary>
        public static class Settings
        {
            #region Updateeinstellungen
            /// <summary>
            /// Goes from the ApplicationSettings row to its related settings row. Returns null when
            /// the id pair is unknown.
            /// </summary>
            public static SettingsRow GetApplicationUpdateSettingsByApplicationSettingsId(Guid applicationId, Guid settingsId)
            {
                ApplicationSettingsRow row = Program.GetApplicationSettingsById(applicationId, settingsId);
                return row == null ? null : row.SettingsRow;
            }

            /// <summary>
            /// Registriert Einstellungen mit täglicher Prüfung (dailyUpdate) für ein Programm.
            /// </summary>
            public static Guid RegisterApplicationUpdateSettings(Guid applicationId, bool dailyUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                                 string packagesCachePath, List<string> webserviceAddresses, int installationDays)
            {
                // The daily variant passes -2 as the weekday. For example, dailyUpdate true stores
                // DailyUpdate true and WeekdayUpdate -2.
                return RegisterApplicationUpdateSettings(applicationId, dailyUpdate, -2, updateBehaviour, checkForUpdateTime, packagesCachePath, webserviceAddresses, installationDays);
            }

            /// <summary>
            /// Registriert Einstellungen mit wöchentlicher Prüfung am Wochentag weekdayUpdate.
            /// </summary>
            public static Guid RegisterApplicationUpdateSettings(Guid applicationId, int weekdayUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                                 string packagesCachePath, List<string> webserviceAddresses, int installationDays)
            {
                // The weekly variant forces DailyUpdate to false and stores the weekday unchecked.
                // For example, weekdayUpdate 3 stores DailyUpdate false and WeekdayUpdate 3.
                return RegisterApplicationUpdateSettings(applicationId, false, weekdayUpdate, updateBehaviour, checkForUpdateTime, packagesCachePath, webserviceAddresses, installationDays);
            }

            private static Guid RegisterApplicationUpdateSettings(Guid applicationId, bool dailyUpdate, int weekdayUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                                  string packagesCachePath, List<string> webserviceAddresses, int installationDays)
            {
                Rallerel.Dal.IUpdateClient.UpdateClient data = UpdateClientStore.Data;
                SettingsRow settings = data.Settings.NewSettingsRow();
                // The settings id is generated here, not taken from the caller. It becomes half of
                // the ApplicationSettings key and is the return value.
                settings.SettingsId = Guid.NewGuid();
                SetUpdateSettings(settings, dailyUpdate, weekdayUpdate, updateBehaviour, checkForUpdateTime, packagesCachePath, installationDays);
                // The settings row is added before the ApplicationSettings row that refers to it.
                data.Settings.AddSettingsRow(settings);

                ApplicationSettingsRow applicationSettings = data.ApplicationSettings.NewApplicationSettingsRow();
                applicationSettings.ApplicationId = applicationId;
                applicationSettings.SettingsId = settings.SettingsId;
                // Path and version start as empty strings rather than null. The Change methods in
                // Program fill them in later.
                applicationSettings.InstallationPath = "";
                applicationSettings.CurrentVersion = "";
                data.ApplicationSettings.AddApplicationSettingsRow(applicationSettings);

                // A null list registers no addresses. Each URL gets a new address row and a link
                // row keyed by application id, settings id and address id. A URL that is already
                // stored still gets a new row, because address rows are never reused.
                if (webserviceAddresses != null)
                {
                    foreach (string url in webserviceAddresses)
                    {
                        WebserviceAddressRow address = data.WebserviceAddress.NewWebserviceAddressRow();
                        address.WebserviceAddressId = Guid.NewGuid();
                        address.URL = url;
                        data.WebserviceAddress.AddWebserviceAddressRow(address);
                        ApplicationSettingsWebserviceAddressRow link = data.ApplicationSettingsWebserviceAddress.NewApplicationSettingsWebserviceAddressRow();
                        link.ApplicationId = applicationId;
                        link.SettingsId = settings.SettingsId;
                        link.WebserviceAddressId = address.WebserviceAddressId;
                        data.ApplicationSettingsWebserviceAddress.AddApplicationSettingsWebserviceAddressRow(link);
                    }
                }
                // A single Save covers every row added above.
                UpdateClientStore.Save();
                return settings.SettingsId;
            }

            public static bool ChangeApplicationUpdateSettings(Guid applicationId, Guid settingsId, bool dailyUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                               string packagesCachePath, int installationDays)
            {
                // Same forcing as registration: a daily change also rewrites the weekday to -2.
                return ChangeApplicationUpdateSettings(applicationId, settingsId, dailyUpdate, -2, updateBehaviour, checkForUpdateTime, packagesCachePath, installationDays);
            }

            public static bool ChangeApplicationUpdateSettings(Guid applicationId, Guid settingsId, int weekdayUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                               string packagesCachePath, int installationDays)
            {
                // A weekly change forces DailyUpdate to false.
                return ChangeApplicationUpdateSettings(applicationId, settingsId, false, weekdayUpdate, updateBehaviour, checkForUpdateTime, packagesCachePath, installationDays);
            }

            /// <summary>
            /// Returns false and saves nothing when the pair is unknown. Otherwise all six columns
            /// are overwritten, so callers must pass every value, not just the changed ones.
            /// Addresses are never changed through this path.
            /// </summary>
            private static bool ChangeApplicationUpdateSettings(Guid applicationId, Guid settingsId, bool dailyUpdate, int weekdayUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                                string packagesCachePath, int installationDays)
            {
                SettingsRow settings = GetApplicationUpdateSettingsByApplicationSettingsId(applicationId, settingsId);
                if (settings == null)
                    return false;
                SetUpdateSettings(settings, dailyUpdate, weekdayUpdate, updateBehaviour, checkForUpdateTime, packagesCachePath, installationDays);
                UpdateClientStore.Save();
                return true;
            }

            /// <summary>
            /// Both registration and change use this so they write the same columns. The caller
            /// adds the row if needed and saves.
            /// </summary>
            private static void SetUpdateSettings(SettingsRow settings, bool dailyUpdate, int weekdayUpdate, int updateBehaviour, DateTime checkForUpdateTime,
                                                  string packagesCachePath, int installationDays)
            {
                settings.DailyUpdate = dailyUpdate;
                settings.WeekdayUpdate = weekdayUpdate;
                settings.UpdateBehaviour = updateBehaviour;
                settings.CheckForUpdateTime = checkForUpdateTime;
                settings.PackagesCachePath = packagesCachePath;
                settings.InstallationDays = installationDays;
            }

            /// <summary>
            /// Entfernt die Einstellungen eines Programms mit ihren Adressen und Downloadaufträgen.
            /// </summary>
            public static bool RemoveApplicationUpdateSettings(Guid applicationId, Guid settingsId)
            {
                // The lookup goes through the ApplicationSettings row, so a settings row is found
                // only via a link for this exact pair. Otherwise the method returns false.
                SettingsRow settings = GetApplicationUpdateSettingsByApplicationSettingsId(applicationId, settingsId);
                if (settings == null)
                    return false;
                settings.Delete();
                UpdateClientStore.Save();
                return true;
            }

            /// <summary>
            /// Follows each link row of this installation to its address row, in link-row order.
            /// The list is empty when the pair is unknown or has no links.
            /// </summary>
            public static List<string> GetWebserviceAddressesByApplicationSettingsId(Guid applicationId, Guid settingsId)
            {
                List<string> addresses = new List<string>();
                ApplicationSettingsRow row = Program.GetApplicationSettingsById(applicationId, settingsId);
                // Each link is expected to have its address row, because the URL is read without a
                // null check.
                if (row != null)
                    foreach (ApplicationSettingsWebserviceAddressRow link in row.GetApplicationSettingsWebserviceAddressRows())
                        addresses.Add(UpdateClientStore.Data.WebserviceAddress.FindByWebserviceAddressId(link.WebserviceAddressId).URL);
                return addresses;
            }
            #endregion

            #region Benutzerkonto
            public static UserAccountsRow GetUserAccount()
            {
                // Only the first row counts as the account, and null is returned on an empty
                // table. InsertUserAccount always adds another row, so with several rows this
                // keeps returning the first.
                return UpdateClientStore.Data.UserAccounts.Count > 0 ? UpdateClientStore.Data.UserAccounts[0] : null;
            }

            public static Guid InsertUserAccount(string userName, string domain, string password)
            {
                // The password is stored exactly as passed. No transformation happens here.
                UserAccountsRow row = UpdateClientStore.Data.UserAccounts.NewUserAccountsRow();
                row.UserAccountsId = Guid.NewGuid();
                row.UserName = userName;
                row.Domain = domain;
                row.Password = password;
                UpdateClientStore.Data.UserAccounts.AddUserAccountsRow(row);
                UpdateClientStore.Save();
                return row.UserAccountsId;
            }

            public static bool ChangeUserAccount(Guid userAccountsId, string userName, string domain, string password)
            {
                // All three columns are replaced. An unknown id returns false without saving.
                UserAccountsRow row = UpdateClientStore.Data.UserAccounts.FindByUserAccountsId(userAccountsId);
                if (row == null)
                    return false;
                row.UserName = userName;
                row.Domain = domain;
                row.Password = password;
                UpdateClientStore.Save();
                return true;
            }

            public static bool RemoveUserAccount(Guid userAccountsId)
            {
                // Deletes and saves. An unknown id returns false.
                UserAccountsRow row = UpdateClientStore.Data.UserAccounts.FindByUserAccountsId(userAccountsId);
                if (row == null)
                    return false;
                row.Delete();
                UpdateClientStore.Save();
                return true;
            }
            #endregion

            #region Administratoranmeldung
            public static AdminLoginRow GetAdminLogin()
            {
                // Same first-row rule as GetUserAccount.
                return UpdateClientStore.Data.AdminLogin.Count > 0 ? UpdateClientStore.Data.AdminLogin[0] : null;
            }

            public static Guid InsertAdminLoginPassword(string password)
            {
                // Every call adds a new row with a new id, which is returned.
                AdminLoginRow row = UpdateClientStore.Data.AdminLogin.NewAdminLoginRow();
                row.AdminLoginId = Guid.NewGuid();
                row.Password = password;
                UpdateClientStore.Data.AdminLogin.AddAdminLoginRow(row);
                UpdateClientStore.Save();
                return row.AdminLoginId;
            }

            public static bool ChangeAdminLogin(Guid adminLoginId, string password)
            {
                // Only the password changes. An unknown id returns false without saving.
                AdminLoginRow row = UpdateClientStore.Data.AdminLogin.FindByAdminLoginId(adminLoginId);
                if (row == null)
                    return false;
                row.Password = password;
                UpdateClientStore.Save();
                return true;
            }
            #endregion

            #region Installationserinnerung
            /// <summary>
            /// Die Erinnerungseinstellungen; null, solange keine gespeichert ist.
            /// </summary>
            public static List<InstallationReminderRow> GetInstallationReminders()
            {
                // Returns every reminder row, unlike the single-row getters above.
                return UpdateClientStore.Data.InstallationReminder.Count == 0 ? null : new List<InstallationReminderRow>(UpdateClientStore.Data.InstallationReminder);
            }

            public static Guid InsertInstallationReminderSetting(int timeInterval)
            {
                // The interval is stored as given, with no unit or range check.
                InstallationReminderRow row = UpdateClientStore.Data.InstallationReminder.NewInstallationReminderRow();
                row.InstallationReminderId = Guid.NewGuid();
                row.TimeInterval = timeInterval;
                UpdateClientStore.Data.InstallationReminder.AddInstallationReminderRow(row);
                UpdateClientStore.Save();
                return row.InstallationReminderId;
            }

            public static bool ChangeInstallationReminder(Guid installationReminderId, int timeInterval)
            {
                // An unknown id returns false without saving.
                InstallationReminderRow row = UpdateClientStore.Data.InstallationReminder.FindByInstallationReminderId(installationReminderId);
                if (row == null)
                    return false;
                row.TimeInterval = timeInterval;
                UpdateClientStore.Save();
                return true;
            }
            #endregion
        }
    }
}
