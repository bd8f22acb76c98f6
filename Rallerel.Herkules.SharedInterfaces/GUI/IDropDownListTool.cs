namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IDropDownListTool.
	/// </summary>
	public interface IDropDownListTool : IToolBase
	{
		/// <summary>
		/// Returns the current item texts.
		/// </summary>
		string[] GetListItems();

		/// <summary>
		/// Returns the index of the added item.
		/// </summary>
		int AddListItem(string text);

		void DeleteListItem(int index);

		/// <summary>
		/// Read-only here; selection happens in the UI.
		/// </summary>
		int SelectedItemIndex
		{
			get;
		}
	}
}
