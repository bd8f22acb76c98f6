/*
 * Five free-text fields describing the error and the program that raised it, stored by BugReport
 * under its Header element. Nothing is validated. Each field starts null and stays null after
 * loading when its element is missing from the file.
 */
namespace Rallerel.Herkules.SharedInterfaces.ErrorSys
{
	public class BugReportHeader
	{
		private string _errorText;
		private string _programmName;
		private string _programmVersion;
		private string _programmSerial;
		private string _programmID;

		public string ErrorText
		{
			get
			{
				return _errorText;
			}
			set
			{
				_errorText = value;
			}
		}
		public string ProgrammName
		{
			get
			{
				return _programmName;
			}
			set
			{
				_programmName = value;
			}
		}
		public string ProgrammVersion
		{
			get
			{
				return _programmVersion;
			}
			set
			{
				_programmVersion = value;
			}
		}
		public string ProgrammSerial
		{
			get
			{
				return _programmSerial;
			}
			set
			{
				_programmSerial = value;
			}
		}
		public string ProgrammID
		{
			get
			{
				return _programmID;
			}
			set
			{
				_programmID = value;
			}
		}
	}
}
