namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for FormStyle.
	/// </summary>
	public enum FormStyle
	{
		/// <summary>
		/// Whether forms open as separate windows or inside one parent window.
		/// </summary>
		SdiStyle,
		MdiStyle
	}
}
