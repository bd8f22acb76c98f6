/*
 * Two dongle variants, VersaLPT and VersaUSB, with ordinal values 0 and 1.
 */
namespace Rallerel.Herkules.SharedInterfaces.Dongle 
{
	public enum DongleType
	{
		VersaLPT,
		VersaUSB
	}
}
