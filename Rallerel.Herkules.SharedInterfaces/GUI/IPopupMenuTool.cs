using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IPopupMenuTool.
	/// </summary>
    public interface IPopupMenuTool : IToolBase
    {
        /// <summary>
        /// menuItemId identifies the item when it is clicked.
        /// </summary>
        void AddMenuItem(Guid menuItemId, String caption);
    }
}
