/*
 * Writes the settings a user chose for one program. The installation path is written first, then
 * schedule, behaviour and installation days, keeping the stored package cache path.
 */
using System;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Speichert die Updateeinstellungen, die der Benutzer für ein Programm festlegt.
    /// </summary>
    public static class UpdateSettingsManager
    {
        /// <summary>
        /// selectedTimeObjectValue: -2 nie, -1 täglich, 0 bis 6 wöchentlich am Wochentag (Sonntag = 0).
        /// </summary>
        public static bool RegisterProgramSettings(Guid programId, Guid settingsId, string installationPath, int selectedTimeObjectValue,
                                                   DateTime selectedDayTime, int updBehaviour, int installationDays)
        {
            Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow settings = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(programId, settingsId);
            // Without a stored settings row, nothing is written and false is returned.
            if (settings == null)
                return false;
            // The path changes before the settings call, so it stays changed even if that call
            // returns false.
            DbAccess.Program.ChangeApplicationInstallationPath(programId, settingsId, installationPath);
            // -1 selects the overload that takes true for a daily check. Every other value,
            // including -2, goes unchanged to the int overload.
            if (selectedTimeObjectValue == -1)
                return DbAccess.Settings.ChangeApplicationUpdateSettings(programId, settingsId, true, updBehaviour, selectedDayTime, settings.PackagesCachePath, installationDays);
            return DbAccess.Settings.ChangeApplicationUpdateSettings(programId, settingsId, selectedTimeObjectValue, updBehaviour, selectedDayTime, settings.PackagesCachePath, installationDays);
        }
    }
}
