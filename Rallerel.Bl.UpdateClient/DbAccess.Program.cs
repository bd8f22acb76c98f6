/*
 * Reads and updates registered applications and their settings rows in the shared store.
 * Applications are found by id or listed whole. Settings rows are keyed by application id and
 * settings id together. The three Change methods fetch that row through
 * GetApplicationSettingsById, write one column and save. Lookups by application id alone or by
 * serial number scan the whole settings table.
 */
using System;
using System.Collections.Generic;
using Rallerel.Dal.UpdateClient;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Zugriff auf den lokalen Speicher des Updateclients.
    /// </summary>
    public static partial class DbAccess
    {
        /// <summary>
        /// Die registrierten Programme und ihre Installationen im lokalen Speicher.
        /// </summary>
        public static class Program
        {
            /// <summary>
            /// Returns null when no application has this id.
            /// </summary>
            public static ApplicationRow GetApplicationById(Guid applicationId)
            {
                return UpdateClientStore.Data.Application.FindByApplicationId(applicationId);
            }

            public static List<ApplicationRow> GetApplications()
            {
                // Builds a new list of references to the live rows. Adding to or removing from the
                // list leaves the table alone, but edits to the rows reach the table.
                return new List<ApplicationRow>(UpdateClientStore.Data.Application);
            }

            /// <summary>
            /// The id comes from the caller and is not generated here. The row is saved at once.
            /// </summary>
            public static void RegisterApplication(Guid applicationId, string name, string description)
            {
                ApplicationRow row = UpdateClientStore.Data.Application.NewApplicationRow();
                row.ApplicationId = applicationId;
                row.Name = name;
                row.Description = description;
                UpdateClientStore.Data.Application.AddApplicationRow(row);
                UpdateClientStore.Save();
            }

            /// <summary>
            /// One application can have several settings rows. The result is empty, never null,
            /// when none match.
            /// </summary>
            public static List<ApplicationSettingsRow> GetApplicationSettingsByApplicationId(Guid applicationId)
            {
                List<ApplicationSettingsRow> rows = new List<ApplicationSettingsRow>();
                foreach (ApplicationSettingsRow row in UpdateClientStore.Data.ApplicationSettings)
                    if (row.ApplicationId == applicationId)
                        rows.Add(row);
                return rows;
            }

            public static ApplicationSettingsRow GetApplicationSettingsById(Guid applicationId, Guid settingsId)
            {
                return UpdateClientStore.Data.ApplicationSettings.FindByApplicationIdSettingsId(applicationId, settingsId);
            }

            /// <summary>
            /// Rows whose serial number is null are skipped before the comparison. The first match
            /// in table order wins, and null comes back when none matches.
            /// </summary>
            public static ApplicationSettingsRow GetApplicationSettingsBySerialNumber(string serialNumber)
            {
                foreach (ApplicationSettingsRow row in UpdateClientStore.Data.ApplicationSettings)
                    if (!row.IsSerialNumberNull() && row.SerialNumber == serialNumber)
                        return row;
                return null;
            }

            /// <summary>
            /// Like the other Change methods, this returns false and saves nothing when the id pair
            /// is unknown. Otherwise only this one column is written before saving.
            /// </summary>
            public static bool ChangeApplicationInstallationPath(Guid applicationId, Guid settingsId, string installationPath)
            {
                ApplicationSettingsRow row = GetApplicationSettingsById(applicationId, settingsId);
                if (row == null)
                    return false;
                row.InstallationPath = installationPath;
                UpdateClientStore.Save();
                return true;
            }

            public static bool ChangeApplicationSerialNumber(Guid applicationId, Guid settingsId, string serialNumber)
            {
                ApplicationSettingsRow row = GetApplicationSettingsById(applicationId, settingsId);
                if (row == null)
                    return false;
                row.SerialNumber = serialNumber;
                UpdateClientStore.Save();
                return true;
            }

            /// <summary>
            /// The version string is stored as given. No comparison with the previous value is
            /// made.
            /// </summary>
            public static bool ChangeApplicationVersion(Guid applicationId, Guid settingsId, string currentVersion)
            {
                ApplicationSettingsRow row = GetApplicationSettingsById(applicationId, settingsId);
                if (row == null)
                    return false;
                row.CurrentVersion = currentVersion;
                UpdateClientStore.Save();
                return true;
            }
        }
    }
}
