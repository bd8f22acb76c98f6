/*
 * Two plain tool event kinds: Clicked is 0 and ValueChanged is 1.
 */
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	public enum ToolEvents : int
	{
		Clicked = 0,
		ValueChanged = 1,
	}
}
