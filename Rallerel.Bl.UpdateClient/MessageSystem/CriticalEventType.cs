/*
 * Kinds of critical event, with None as the zero default value.
 */
namespace Rallerel.Bl.UpdateClient.MessageSystem
{
    public enum CriticalEventType
    {
        None,
        ErrorOnHangUp,
        ConnectionOpendForALongTime
    }
}
