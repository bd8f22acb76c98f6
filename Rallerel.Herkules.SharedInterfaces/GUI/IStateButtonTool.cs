namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IStateButtonTool.
	/// </summary>
	public interface IStateButtonTool : IToolBase
	{
		/// <summary>
		/// Pressed state of a two-state button.
		/// </summary>
		bool Checked
		{
			get;
			set;
		}
	}
}
