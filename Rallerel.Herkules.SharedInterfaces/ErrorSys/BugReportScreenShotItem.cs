/*
 * Pairs a monitor index with a screenshot file name; BugReport stores only the name, not the
 * image.
 */
namespace Rallerel.Herkules.SharedInterfaces.ErrorSys 
{
	public class BugReportScreenShotItem
	{
		private int _monitorIndex;
		private string _fileName;

		public int MonitorIndex
		{
			get
			{
				return _monitorIndex;
			}
			set
			{
				_monitorIndex = value;
			}
		}
		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName = value;
			}
		}
	}
}
