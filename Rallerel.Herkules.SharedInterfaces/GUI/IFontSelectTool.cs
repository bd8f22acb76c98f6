namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IFontSelectTool.
	/// </summary>
	public interface IFontSelectTool : IToolBase
	{
		/// <summary>
		/// Name of the selected font family.
		/// </summary>
		string FontName
		{
			get;
			set;
		}
	}
}
