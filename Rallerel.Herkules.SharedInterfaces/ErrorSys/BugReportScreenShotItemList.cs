/*
 * Typed list of screenshot entries written under BugReport's ScreenShots element.
 */
using System.Collections.Generic;

namespace Rallerel.Herkules.SharedInterfaces.ErrorSys
{
	public class BugReportScreenShotItemList: List<BugReportScreenShotItem>
	{
	}
}
