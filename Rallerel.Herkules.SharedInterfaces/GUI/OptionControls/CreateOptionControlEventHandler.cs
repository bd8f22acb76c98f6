namespace Rallerel.Herkules.SharedInterfaces.GUI.OptionControls
{
	/// <summary>
	/// Summary description for CreateOptionControlEventHandler.
	/// </summary>
    public delegate IOptionControl CreateOptionControlEventHandler(object sender, CreateOptionControlEventArgs ea);
}
