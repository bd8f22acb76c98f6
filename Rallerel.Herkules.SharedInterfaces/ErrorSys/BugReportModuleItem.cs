/*
 * One module entry of a bug report, with name, version and description strings. The version is
 * kept as text, so no format is enforced or parsed.
 */
namespace Rallerel.Herkules.SharedInterfaces.ErrorSys 
{
	public class BugReportModuleItem
	{
		private string _moduleName;
		private string _moduleVersion;
		private string _moduleDescription;

		public string ModuleName
		{
			get
			{
				return _moduleName;
			}
			set
			{
				_moduleName = value;
			}
		}
		public string ModuleVersion
		{
			get
			{
				return _moduleVersion;
			}
			set
			{
				_moduleVersion = value;
			}
		}
		public string ModuleDescription
		{
			get
			{
				return _moduleDescription;
			}
			set
			{
				_moduleDescription = value;
			}
		}
	}
}
