// Stand-in for the commercial DevExpress controls (not served by any registry): the bar manager
// and popup menus that the project calls, built on Windows Forms context menus.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>An item that a popup menu shows.</summary>
    public class BarItem : Component
    {
        public string Caption { get; set; }
    }

    public class BarDockControl : Control
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
            DockControls = new List<BarDockControl>();
        }

        public List<BarDockControl> DockControls { get; private set; }

        public Control Form { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>The menu opens on a right click of the control.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            control.ContextMenuStrip = menu.Menu;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PopupMenu : Component
    {
        public PopupMenu(BarManager manager)
        {
            Menu = new ContextMenuStrip();
            ItemLinks = new BarItemLinks(Menu);
        }

        public string Name { get; set; }

        public BarItemLinks ItemLinks { get; private set; }

        internal ContextMenuStrip Menu { get; private set; }
    }

    public class BarItemLinks
    {
        private readonly ContextMenuStrip menu;

        internal BarItemLinks(ContextMenuStrip menu)
        {
            this.menu = menu;
        }

        public void Add(BarItem item)
        {
            menu.Items.Add(item.Caption);
        }
    }
}
