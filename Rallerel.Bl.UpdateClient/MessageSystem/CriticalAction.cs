/*
 * Builds a CriticalEvent for two kinds of connection trouble and stamps it with this
 * installation's id and an event type. It passes the event to
 * UpdateManager.UpdateWebServiceAccess.ReportCriticalAction and traces it as an error.
 */
using System;
using TraceTool;
using Rallerel.Bl.UpdateClient.UpdateMgr;

namespace Rallerel.Bl.UpdateClient.MessageSystem
{
    public class CriticalAction
    {
        public void ReportErrorOnHangUp(string message, Exception ex)
        {
            // The event is traced in every case. Sending it depends on whether IsOnline finds a
            // connection.
            Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.CriticalEvent criticalEvent = new Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.CriticalEvent();
            criticalEvent.InstallationsId = Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Registration.InstallationId;
            criticalEvent.EventType = (int)Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.EventType.HangUpError;
            criticalEvent.Message = message;
            // Only the inner exception's text is kept. A null ex, or an exception without an inner
            // one, leaves ErrorMessage unset.
            if (ex != null)
            {
                if (ex.InnerException != null)
                    criticalEvent.ErrorMessage = ex.InnerException.ToString();
            }
            // Sending is skipped when IsOnline reports no connection, but the trace below still
            // records the event.
            if (Rallerel.Bl.UpdateClient.UpdateMgr.ConnectionManager.IsOnline)
                UpdateManager.UpdateWebServiceAccess.ReportCriticalAction(criticalEvent);
            TraceTool.TTrace.Error.SendObject("Critical: ReportErrorOnHangUp", criticalEvent);
        }

        public void ReportConnectionOpendForALongTime(string message)
        {
            Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.CriticalEvent criticalEvent = new Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.CriticalEvent();
            criticalEvent.InstallationsId = Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Registration.InstallationId;
            criticalEvent.EventType = (int)Rallerel.Bl.UpdateClient.ExternalUpdateWebservice.EventType.ConnectionOpenedForToLongTime;
            criticalEvent.Message = message;
            // Unlike ReportErrorOnHangUp, this sends without first checking IsOnline.
            UpdateManager.UpdateWebServiceAccess.ReportCriticalAction(criticalEvent);
            TraceTool.TTrace.Error.SendObject("Critical: ReportConnectionOpendForALongTime", criticalEvent);

        }
    }
}
