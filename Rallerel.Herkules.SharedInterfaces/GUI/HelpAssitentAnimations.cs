namespace Rallerel.Herkules.SharedInterfaces.GUI 
{
	/// <summary>
	/// Summary description for HelpAssitentAnimations.
	/// </summary>
	public enum HelpAssitentAnimations
	{
		/// <summary>
		/// Animations the help assistant can play.
		/// </summary>
		PointUp,
		PointLeft,
		PointRight,
		PointDown,
		Process,
		Read,
		Search,
		Suggest


	}
}
