using System;
using System.Collections.Generic;

namespace Rallerel.Bl.UpdateClient.UpdateMgr
{
  /// <summary>
  /// Stellt Methoden zum prüfen des Zeitpunktes für die Aktualisierungsprüfung 
  /// </summary>
  public class UpdateCheckTimeManager
  {
    #region PrivatefMembers

    /// <summary>
    /// Enthält den Zeitgeber zum prüfen auf Alarme
    /// </summary>
    private System.Threading.TimerCallback timerCallback = null; 
      /// <summary>
    /// Enthält den Zeitgeber zum prüfen auf Alarme
    /// </summary>
    private System.Threading.Timer AlarmTimer = null;
    /// <summary>
    /// Enthält den derzeitigen Status-Type für den Timer, wenn true wird zugrade geprüft, wenn false kein Thread
    /// </summary>
    public bool IsAlarmTimerWorking = false; 
    
    #endregion ///fMembers

    #region Public_Methods

    /// <summary>
    /// Prüft ob derzeit die tägliche Aktualisierung durchgeführt werden soll
    /// </summary>
    /// <param name="alarmDateTime">Zeitangabe mit stunden und minuen</param>
    /// <returns>true wenn aktualisierung zugrade starten soll</returns>
    private bool IsTimeForDailyUpdate(DateTime alarmDateTime)
    {
      // The alarm time is moved onto today's date, keeping only its hour, minute and second.
      // Saturdays and Sundays never match.
      bool IsMatch = false;
      DateTime nowTime = DateTime.Now;
      alarmDateTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, alarmDateTime.Hour, alarmDateTime.Minute, alarmDateTime.Second, 0);
      if (nowTime >= (alarmDateTime))
      {
        if ((DateTime.Today.DayOfWeek != DayOfWeek.Saturday)
           && (DateTime.Today.DayOfWeek != DayOfWeek.Sunday))
        {
          // Because now must already be at or past the alarm, the minute difference can only be 0.
          // Example: alarm 08:30:00 matches from 08:30:00 to 08:30:59 and not at 08:31. With the
          // 60 s timer, one tick per day falls into that window.
          if (((alarmDateTime.Minute - nowTime.Minute) >= 0) && ((alarmDateTime.Minute - nowTime.Minute) <= 2) && (alarmDateTime.Hour == nowTime.Hour))
          {
            IsMatch = true;
          }
        }
      }
      return IsMatch;
    }

    /// <summary>
    /// Prüft ob derzeit die Aktualisierung durchgeführt werden soll bei Aktualisierung 
    /// durch bestimmten Wochentag um bestimmte Uhrzeit
    /// </summary>
    /// <param name="weekday">Datenbankspecific Int Value.Wochentag Wert</param>
    /// <param name="checkForUpdateTime">Uhrzeit wann geplant</param>
    /// <returns>true wenn Aktualisierung starten soll</returns>
    private bool IsTimeForNonDailyUpdate(int weekday, DateTime checkForUpdateTime)
    {
      bool IsMatch = false;
      DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, checkForUpdateTime.Hour, checkForUpdateTime.Minute, checkForUpdateTime.Second, 0);
      // weekday is compared with the integer value of DayOfWeek, so Sunday is 0 and Saturday is 6.
      // The time window that follows works like the daily check, without the weekend exclusion.
      if (((int)DateTime.Now.DayOfWeek == weekday))
      {
        if (DateTime.Now >= now)
        { 
          if ((now.Minute - DateTime.Now.Minute) >= 0 && (now.Minute - DateTime.Now.Minute) <= 2 && now.Hour == DateTime.Now.Hour)
          { 
          IsMatch = true;
          }
        }
      }
      return IsMatch;
    }

    #endregion ///Public_Methods

    #region timer methods

    /// <summary>
    /// TimerAlarm callback Methode
    /// Durchsucht Alle Anwendungsinformationen auf Meldungen für bestimmte Uhrzeit
    /// und prüft nacht Updates der Anwendung
    /// </summary>
    /// <param name="stateInfo"></param>
    private void TimerAlarm(Object stateInfo)
    {
      try
      {
        // get values
        IsAlarmTimerWorking = true;
        // Runs on a thread-pool thread once per minute. A run that takes longer than a minute can
        // overlap with the next tick, and IsAlarmTimerWorking only reflects that at least one run
        // is active.
        List<Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow> proprCfgPrgms = UpdateClientManager.LoadProperConfiguredPrograms();
        List<Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.ApplicationUpdateRequest> applicationUpdateRequestList = null;
        //erstmal beginnen alle progs zu checken
        foreach (Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow app in proprCfgPrgms)
        {
          bool checkingTime = false;
          if (app.SettingsRow.DailyUpdate)
          {
            checkingTime = IsTimeForDailyUpdate(app.SettingsRow.CheckForUpdateTime);
          }
          else
          {
            checkingTime = IsTimeForNonDailyUpdate(app.SettingsRow.WeekdayUpdate, app.SettingsRow.CheckForUpdateTime);
          }
          if (checkingTime)
          {
            try
            {
              if (app.SettingsRow != null)
              {
                UpdateManager.RequestManager.SearchForProgrammUpdate(app.SettingsRow);
              }
            }
            finally
            {
              // The status is reset to up to date in finally, so it is reset even if the search
              // throws.
              FormMgr.Formmanager.Mainform.Instance.ChangeProgramStatus(app.ApplicationId, app.SettingsId,
                                                                      Rallerel.Gui.IUpdateClientKonfiguration.Status.up_to_date, "", "", "");
            }
          }
        }
        Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.ApplicationUpdateResponse[] updateAvailable;
        if (applicationUpdateRequestList != null)
        {
          updateAvailable = UpdateManager.RequestManager.RequestProgramUpdates(applicationUpdateRequestList.ToArray());
        }
        else
        {
          // When no request list was built, the periodic tick checks for pending installations
          // with false instead.
          UpdateManager.Installations.CheckForInstallations(false);
        }
      }
      catch (Exception ex)
      {
        Logger.Error("Fehler bei der zeitgesteuerten Updatesuche" + ex.ToString());
      }
      finally
      {
        IsAlarmTimerWorking = false;
      }
    }

    /// <summary>
    /// Methode zum starten des Zeitgebers
    /// </summary>
    public void StartTimer()
    {
      if ((timerCallback == null) && (AlarmTimer == null))
      {
        timerCallback = new System.Threading.TimerCallback(TimerAlarm);
        //Zeitverzögerung bis prüfung nach Updates
        long lngMinutenCheckAlarm = 1000;
        // The first tick comes 1000 ms after start, then one every 60000 ms. The daily and weekly
        // checks depend on this one-minute period.
        long lngCheckAlarmPeriod = 60000;
        AlarmTimer = new System.Threading.Timer(timerCallback, null, lngMinutenCheckAlarm, lngCheckAlarmPeriod);      
      }
    }

    /// <summary>
    /// Methode zum stoppen des TimerAlarm Timers
    /// </summary>
    public void StopTimer()
    {
      if (AlarmTimer != null)
      {
          AlarmTimer.Dispose();
          AlarmTimer = null;        
          timerCallback = null;
      }
    }
    #endregion ///timer methods

  }
}
