/*
 * Fills the time-object list of UpdateSettingsForm with nine fixed choices, each pairing a German
 * label with a number. The list is cleared first, so calling this again rebuilds the list.
 */
namespace Rallerel.Gui.UpdateClientKonfiguration.Managers
{
    /// <summary>
    /// Verwaltet die Abläufe der UpdateClientKonfiguration.
    /// </summary>
    public static class UpdateConfigurationFormManager
    {
        /// <summary>
        /// Lädt alle TimeObjects für die Inszallations- und die 
        /// UpdateSuche-ComboBox.
        /// </summary>
        public static void LoadAllTimeObjects()
        {
            Forms.UpdateSettingsForm.ClearTimeObjectsList();
            // Negative values mark the two choices that are not a single weekday: -2 for never and
            // -1 for daily.
            Forms.UpdateSettingsForm.AddTimeObject("Nie", -2);
            Forms.UpdateSettingsForm.AddTimeObject("Täglich", -1);
            // From here 0 to 6 run Sunday to Saturday, the same numbering as System.DayOfWeek.
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Sonntag", 0);
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Montag", 1);
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Dienstag", 2);
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Mittwoch", 3);
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Donnerstag", 4);
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Freitag", 5);
            Forms.UpdateSettingsForm.AddTimeObject("Jeden Samstag", 6);

        }
    }
}
