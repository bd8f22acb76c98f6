/*
 * Holds the serializable settings that place a tool in menus and toolbars. A ToolDisplayProperties
 * instance carries the caption, tooltip, images, shortcut and ToolType of one tool, and refers to
 * optional ToolBarSettings and MenuSettings objects. Menu entries nest by linking each
 * MenuSettings to its parent. Toolbar and menu settings each carry a group index and an index
 * within that group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
    /// <summary>
    /// Display settings for a tool in menus and toolbars; Caption and ToolTip start empty rather
    /// than null.
    /// </summary>
    [Serializable]
    public class ToolDisplayProperties
    {
        #region Constructor
        public ToolDisplayProperties()
        {
            this.Caption = "";
            // With the stored tooltip empty, the getter follows Caption; for example, setting only
            // Caption = "Open" makes ToolTip read "Open".
            this.ToolTip = "";
        }
        #endregion

        #region Properties
        /// <summary>
        /// The constructor does not set ToolId, so it stays Guid.Empty until a caller assigns one.
        /// </summary>
        private Guid _toolId;
        public Guid ToolId
        {
            get { return _toolId; }
            set { _toolId = value; }
        }

        private String _caption;
        public String Caption
        {
            get { return this._caption; }
            set { this._caption = value; }
        }

        private Image _smallImage;
        public Image SmallImage
        {
            get { return this._smallImage; }
            set { this._smallImage = value; }
        }

        /// <summary>
        /// Defaults to Shortcut.None (value 0) when never assigned.
        /// </summary>
        private Shortcut _shortCut;
        public Shortcut ShortCut
        {
            get { return this._shortCut; }
            set { this._shortCut = value; }
        }

        private Image _largeImage;
        public Image LargeImage
        {
            get { return this._largeImage; }
            set { this._largeImage = value; }
        }

        /// <summary>
        /// ToolBar and Menu start null because the constructor creates neither; code reading them
        /// must allow for a tool with no toolbar or no menu placement.
        /// </summary>
        private ToolBarSettings _toolBar;
        public ToolBarSettings ToolBar
        {
            get { return this._toolBar; }
            set { this._toolBar = value; }
        }

        private MenuSettings _menu;
        public MenuSettings Menu
        {
            get { return this._menu; }
            set { this._menu = value; }
        }

        private ToolType _toolType;
        public ToolType ToolType
        {
            get { return this._toolType; }
            set { this._toolType = value; }
        }

        private String _toolTip;
        public String ToolTip
        {
            get
            {
                // An empty or null tooltip falls back to the caption.
                if (string.IsNullOrEmpty(this._toolTip))
                {
                    return this.Caption;
                }
                else
                {
                    return this._toolTip;
                }
            }
            set
            {
                // The value is stored as given, so assigning null or "" later brings back the
                // fallback to the caption.
                this._toolTip = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Each new instance gets its own random ToolBarId, so tools meant to share a toolbar must set
    /// the same id.
    /// </summary>
    [Serializable]
    public class ToolBarSettings
    {
        public ToolBarSettings()
        {
            this.ToolBarId = Guid.NewGuid();
            this.Caption = "";
        }

        private Guid _toolBarId;
        public Guid ToolBarId
        {
            get { return this._toolBarId; }
            set { this._toolBarId = value; }
        }

        private String _caption;
        public String Caption
        {
            get { return this._caption; }
            set { this._caption = value; }
        }

        /// <summary>
        /// GroupIndex and GroupInternalIndex default to 0 and are not range-checked here.
        /// </summary>
        private int _groupIndex;
        public int GroupIndex
        {
            get { return this._groupIndex; }
            set { this._groupIndex = value; }
        }

        private int _groupInternalIndex;
        public int GroupInternalIndex
        {
            get { return this._groupInternalIndex; }
            set { this._groupInternalIndex = value; }
        }
    }

    /// <summary>
    /// Derives from MarshalByRefObject, so across application domains it is passed by reference,
    /// not copied, despite being serializable.
    /// </summary>
    [Serializable]
    public class MenuSettings : MarshalByRefObject
    {
        /// <summary>
        /// MenuItemId is left as Guid.Empty until set; a null parent marks a top-level menu item.
        /// </summary>
        public MenuSettings()
        {
            this.ParentMenuItem = null;
            // Unlike the empty captions of the other two classes, an unnamed menu item shows this
            // placeholder text.
            this.Caption = "UnnamedMenuItem";
        }

        /// <summary>
        /// Following ParentMenuItem upward from any entry walks its chain of enclosing menus,
        /// ending at the entry whose parent is null.
        /// </summary>
        private MenuSettings _parentMenuItem;
        public MenuSettings ParentMenuItem
        {
            get { return this._parentMenuItem; }
            set { this._parentMenuItem = value; }
        }

        private String _caption;
        public String Caption
        {
            get { return this._caption; }
            set { this._caption = value; }
        }

        private Guid gMenuItemId;
        public Guid MenuItemId
        {
            get { return this.gMenuItemId; }
            set { this.gMenuItemId = value; }
        }

        private int _groupIndex;
        public int GroupIndex
        {
            get { return this._groupIndex; }
            set { this._groupIndex = value; }
        }

        private int _groupInternalIndex;
        public int GroupInternalIndex
        {
            get { return this._groupInternalIndex; }
            set { this._groupInternalIndex = value; }
        }
    }
}
