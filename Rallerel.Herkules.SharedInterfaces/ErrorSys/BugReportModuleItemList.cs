/*
 * Typed list of module entries, kept in order for BugReport's ModuleList section.
 */
using System.Collections.Generic;

namespace Rallerel.Herkules.SharedInterfaces.ErrorSys
{
	public class BugReportModuleItemList : List<BugReportModuleItem>
	{
	}
}
