/*
 * Kinds of status display, numbered 0 to 5; these are plain values, not flags.
 */
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	public enum StatusDisplayStyle : int
	{
		Loading = 0,
		Saving = 1,
		ServerTransmission = 2,
		Exporting  = 3,
		Importing = 4,
		TimeWait = 5
	}
}
