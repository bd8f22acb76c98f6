namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for ToolType.
	/// </summary>
	public enum ToolType : int
	{
		/// <summary>
		/// The values match the IToolBase sub-interfaces, such as IStateButtonTool.
		/// </summary>
		Button = 0,	  // Ganz normaler Button
		StateButton  = 1,    // Ein Button mit 2 Zuständen. verwende hier den TypToolButton
		DropDownList  = 2,    // ComboBox
		ColorPicker  = 3, // FarbAuswahl
		FontSelect = 4,  //Font
        ControlContainer = 5,
        PopupMenu = 6,
    };
}
