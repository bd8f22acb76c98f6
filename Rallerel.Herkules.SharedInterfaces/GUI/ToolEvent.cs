namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	using System;
	
	/// <summary>
	/// Methodenschnittstelle eines Werkezuges
	/// </summary>
	public class ToolEvent : EventArgs
	{
		#region Private Felder
		/// <summary>
		/// The tool.
		/// </summary>
		private IToolBase toolBase;
		
		/// <summary>
		/// Event Index.
		/// </summary>
		private ToolEvents toolEventIndex;
		
		/// <summary>
		/// EventArguments.
		/// </summary>
		private EventArgs eventPrms;
		#endregion
		
		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public ToolEvent()
		{
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets or sets the tool.
		/// </summary>
		public IToolBase Tool
		{
			// Tool, EventIndex and EventParams start unset and are filled by whoever raises the
			// event; nothing here ties them together.
			get{return toolBase;}
			set{toolBase = value;}
		}
		/// <summary>
		/// Gets or sets the index of the tool event.
		/// </summary>
		public ToolEvents EventIndex
		{
			get{return toolEventIndex;}
			set{toolEventIndex = value;}
		}
		/// <summary>
		/// Gets or sets the event parameters.
		/// </summary>
		public EventArgs EventParams
		{
			// EventParams is typed as the base EventArgs, so handlers must cast to the argument
			// type that matches EventIndex.
			get{return eventPrms;}
			set{eventPrms = value;}
		}
		#endregion
	}
}
