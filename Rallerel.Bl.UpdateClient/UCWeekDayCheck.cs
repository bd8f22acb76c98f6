using System;

namespace Rallerel.Bl.UpdateClient
{
  /// <summary>
  /// Maps DayOfWeek onto the UCWochentage bit flags, so an installation day set can be tested with
  /// a single mask.
  /// </summary>
  public class UCWeekDayCheck
  { 
       /// <summary>
    /// Prüft ob der mitgegebene Wochentag in der Wochentagsauflistung enhalten ist 
    /// und meldet fehler wenn der Tag nicht in der Liste enthalten ist.
    /// </summary>
    /// <param name="dayofweekValue">Update_Wochentage</param>
    /// <param name="weekDay">Derzeitiger Wochentag</param>
    /// <returns>True wenn in der enumeration vorhanden ist, False wenn angestrebter Wochentag nicht in Enumeration vorhanden ist</returns>
    public static bool IsDayOfWeekInWeekDaysEnumeration(UCWochentage dayofweekValue, DayOfWeek weekDay)
    {
      int weekDayValue = 0;
      bool isDayOfWeekSet = false;
      if (weekDay == DayOfWeek.Monday)
      {
        weekDayValue = (int)UCWochentage.Montag;
      }
      else if (weekDay == DayOfWeek.Tuesday)
      {
        weekDayValue = (int)UCWochentage.Dienstag;
      }
      else if (weekDay == DayOfWeek.Wednesday)
      {
        weekDayValue = (int)UCWochentage.Mittwoch;
      }
      else if (weekDay == DayOfWeek.Thursday)
      {
        weekDayValue = (int)UCWochentage.Donnerstag;
      }
      else if (weekDay == DayOfWeek.Friday)
      {
        weekDayValue = (int)UCWochentage.Freitag;
      }
      else if (weekDay == DayOfWeek.Saturday)
      {
        weekDayValue = (int)UCWochentage.Samstag;
      }
      else if (weekDay == DayOfWeek.Sunday)
      {
        weekDayValue = (int)UCWochentage.Sonntag;
      }
      // This is a bit test. Example: with the set Montag|Freitag, Friday matches and Tuesday does
      // not. A day that maps to no flag leaves weekDayValue at 0, and the test is then always
      // true.
      if (((int)dayofweekValue & weekDayValue) == weekDayValue)
      {
        isDayOfWeekSet = true;
      }
      return isDayOfWeekSet;
    }
  }
}
