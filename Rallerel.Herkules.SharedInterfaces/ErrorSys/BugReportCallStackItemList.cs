/*
 * Typed list of call stack frames that BugReport saves in list order.
 */
using System.Collections.Generic;

namespace Rallerel.Herkules.SharedInterfaces.ErrorSys 
{
	public class BugReportCallStackItemList: List<BugReportCallStackItem>
	{
	}
}
