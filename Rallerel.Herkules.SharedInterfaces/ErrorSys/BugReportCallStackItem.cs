/*
 * One call stack frame of a bug report: function name, source file, line number and thread id, all
 * plain settable values with no checks. BugReport writes and reads each one as a separate XML
 * element.
 */
namespace Rallerel.Herkules.SharedInterfaces.ErrorSys 
{
	public class BugReportCallStackItem
	{
		private string _functionName;
		private string _sourceFileName;
		private int _lineNumber;
		private int _threadId;

		public string FunctionName
		{
			get
			{
				return _functionName;
			}
			set
			{
				_functionName=value;
			}
		}
		public string SourceFileName
		{
			get
			{
				return _sourceFileName;
			}
			set
			{
				_sourceFileName=value;
			}
		}
		public int LineNumber
		{
			get
			{
				return _lineNumber;
			}
			set
			{
				_lineNumber=value;
			}
		}
		public int ThreadId
		{
			get
			{
				return _threadId;
			}
			set
			{
				_threadId=value;
			}
		}
	}
}
