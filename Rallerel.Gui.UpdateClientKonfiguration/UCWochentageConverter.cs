using System;
using DevExpress.XtraScheduler;
using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.Bl.UpdateClient;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// Stellt Methoden zur Konvertierung von Wochentagten in DevExpress Wochentagen zur Verfügung.
    /// </summary>
    public class UCWochentageConverter
    {
        /// <summary>
        /// Ermittelt die Wochentage anhand von DevExpress Wochentage-Enum-Objekten.
        /// </summary>
        /// <param name="weekdaysValue">The weekdays enumeration.
        /// <para>/</para>
        /// Die Wochentage-Enum.</param>
        /// <returns>Die entsprechenden UC-Wochentage.</returns>
        public static UCWochentage FromDevExpressWeekdays(WeekDays weekdaysValue)
        {
            // Monday is mapped to 1 up to Sunday at 64. For example, Monday and Friday give 1 + 16
            // = 17.
            int res = 0;
            if ((weekdaysValue & WeekDays.Monday) == WeekDays.Monday)
                res += 1;
            if ((weekdaysValue & WeekDays.Tuesday) == WeekDays.Tuesday)
                res += 2;
            if ((weekdaysValue & WeekDays.Wednesday) == WeekDays.Wednesday)
                res += 4;
            if ((weekdaysValue & WeekDays.Thursday) == WeekDays.Thursday)
                res += 8;
            if ((weekdaysValue & WeekDays.Friday) == WeekDays.Friday)
                res += 16;
            if ((weekdaysValue & WeekDays.Saturday) == WeekDays.Saturday)
                res += 32;
            if ((weekdaysValue & WeekDays.Sunday) == WeekDays.Sunday)
                res += 64;
            return (UCWochentage)res;
        }

        /// <summary>
        /// Verifiziert ob ein Tag in eine Tage-Enumeration ist.
        /// </summary>
        /// <param name="dayofweekValue">The days of week Enumeration.
        /// <para>/</para>
        /// Die Tage-Enumeration, in welcher verifiziert werden soll.</param>
        /// <param name="weekDay">The weekday to check.
        /// <para>/</para>
        /// Der Tag, welcher verifiziert werden soll.</param>
        /// <returns><c>true</c> if included [is day of week in week days enumeration]; otherwise, <c>false</c>.</returns>
        public static bool IsDayOfWeekInWeekDaysEnumeration(UCWochentage dayofweekValue, DayOfWeek weekDay)
        {
            // A DayOfWeek value outside Sunday to Saturday leaves i at 0, and the test then
            // returns true for every value.
            int i = 0;
            bool ret = false;
            if (weekDay == DayOfWeek.Monday)
                i = 1;
            else if (weekDay == DayOfWeek.Tuesday)
                i = 2;
            else if (weekDay == DayOfWeek.Wednesday)
                i = 4;
            else if (weekDay == DayOfWeek.Thursday)
                i = 8;
            else if (weekDay == DayOfWeek.Friday)
                i = 16;
            else if (weekDay == DayOfWeek.Saturday)
                i = 32;
            else if (weekDay == DayOfWeek.Sunday)
                i = 64;
            // The result is true only when every bit of i is set in dayofweekValue.
            if ((dayofweekValue & (UCWochentage)i) == (UCWochentage)i)
                ret = true;
            return ret;
        }

        /// <summary>
        /// Ermittelt die Wochentage anhand von UC-Wochentage-Enum-Objekten.
        /// </summary>
        /// <param name="dayofweekValue">The days of week enumeration.
        /// <para>/</para>
        /// Die Wochentage-Enum.</param>
        /// <returns>Die entsprechenden DevExpress-Wochenatage.</returns>
        public static WeekDays ToDevExpressWeekDays(UCWochentage dayofweekValue)
        {
            // This mapping differs from FromDevExpressWeekdays. Sunday gets 1 here and Monday to
            // Saturday get 2 to 64. For example, Montag and Sonntag give 2 + 1 = 3.
            int res = 0;
            if ((dayofweekValue & UCWochentage.Montag) == UCWochentage.Montag)
                res += 2;
            if ((dayofweekValue & UCWochentage.Dienstag) == UCWochentage.Dienstag)
                res += 4;
            if ((dayofweekValue & UCWochentage.Mittwoch) == UCWochentage.Mittwoch)
                res += 8;
            if ((dayofweekValue & UCWochentage.Donnerstag) == UCWochentage.Donnerstag)
                res += 16;
            if ((dayofweekValue & UCWochentage.Freitag) == UCWochentage.Freitag)
                res += 32;
            if ((dayofweekValue & UCWochentage.Samstag) == UCWochentage.Samstag)
                res += 64;
            if ((dayofweekValue & UCWochentage.Sonntag) == UCWochentage.Sonntag)
                res += 1;
            return (WeekDays)res;
        }
    }
}
