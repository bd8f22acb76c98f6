/*
 * Describes one grantable right: an id, a display title, the id of the category it belongs to, and
 * a tooltip text. The constructor sets all four, and all stay writable through properties. Nothing
 * checks for empty ids or null strings.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Permissions
{
    public class Right
    {
        private Guid _rightId;
        private String _title;
        private Guid _categoryId;
        private String _toolTip;
        
        public Right(Guid rightId, String title, Guid categoryId, String toolTip)
        {
            this.RightId = rightId;
            this.Title = title;
            this.CategoryId = categoryId;
            this.ToolTip = toolTip;
        }

        public Guid RightId
        {
            get { return _rightId; }
            set { _rightId = value; }
        }
        public String Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public Guid CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
        public String ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }
    }
}
