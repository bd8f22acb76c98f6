namespace Rallerel.Herkules.SharedInterfaces.Factorys
{
	/// <summary>
	/// Represents the display type of a IFormFactory.
	/// </summary>
	public enum DisplayType
	{
		/// <summary>
		/// Not defined display type.
		/// </summary>
		None,
		/// <summary>
		/// Uses "Windows Forms" widgets to create the GUI.
		/// </summary>
		WindowsForms,
		/// <summary>
		/// Uses "Infragistics" widgets to create the GUI.
		/// </summary>
		Infragistics,
		/// <summary>
		/// Uses "DevExpress" widgets to create the GUI.
		/// </summary>
		DevExpress,
		/// <summary>
		/// Uses "Avalon" widgets to create the GUI.
		/// </summary>
		Avalon
	}
}
