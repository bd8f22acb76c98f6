/*
 * Navigation moves as flags, one bit each; for example, First | Next is 5.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	[Flags]
	public enum NavigateAction
	{
		None = 0,
		First = 1,
		Previus = 2,
		Next = 4,
		Last = 8
	}
}
