// Stand-in for the commercial DevExpress controls (not served by any registry): the types and
// members that the project calls, built on the matching Windows Forms controls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Information,
        Hand
    }

    /// <summary>Appearance of a control; the back colour is applied to its owner.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Color backColor;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Apply(); }
        }

        internal void Apply()
        {
            if (Options.UseBackColor)
                owner.BackColor = backColor;
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject appearance;
        private bool useBackColor;

        internal AppearanceOptions(AppearanceObject appearance)
        {
            this.appearance = appearance;
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; appearance.Apply(); }
        }
    }

    /// <summary>The tool tip of one control: text, title and icon.</summary>
    public class ControlToolTip
    {
        private readonly Control owner;
        private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
        private ToolTipIconType iconType;

        public ControlToolTip(Control owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return tip.GetToolTip(owner); }
            set { tip.SetToolTip(owner, value); }
        }

        public string Title
        {
            get { return tip.ToolTipTitle; }
            set { tip.ToolTipTitle = value; }
        }

        public ToolTipIconType IconType
        {
            get { return iconType; }
            set
            {
                iconType = value;
                tip.ToolTipIcon = value == ToolTipIconType.Information ? ToolTipIcon.Info
                    : value == ToolTipIconType.Hand ? ToolTipIcon.Error : ToolTipIcon.None;
            }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode
    {
        Default
    }
}
