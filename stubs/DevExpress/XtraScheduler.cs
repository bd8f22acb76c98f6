// Stand-in for the commercial DevExpress controls (not served by any registry): the week days
// and their check edit that the project calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Only the seven single days are defined here. DevExpress also names combined values such as
    /// WorkDays, WeekendDays and EveryDay.
    /// </summary>
    [Flags]
    public enum WeekDays
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>Seven check boxes, Monday to Sunday; WeekDays reads and writes their flags.</summary>
    public class WeekDaysCheckEdit : FlowLayoutPanel, ISupportInitialize
    {
        private static readonly WeekDays[] days = { WeekDays.Monday, WeekDays.Tuesday, WeekDays.Wednesday, WeekDays.Thursday, WeekDays.Friday, WeekDays.Saturday, WeekDays.Sunday };
        private static readonly string[] names = { "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag", "Sonntag" };

        public WeekDaysCheckEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject(this);
            for (int i = 0; i < days.Length; i++)
            {
                CheckBox box = new CheckBox();
                box.Text = names[i];
                box.Tag = days[i];
                box.AutoSize = true;
                Controls.Add(box);
            }
        }

        public AppearanceObject Appearance { get; private set; }

        public WeekDays WeekDays
        {
            get
            {
                WeekDays result = 0;
                foreach (CheckBox box in Controls)
                    if (box.Checked)
                        result |= (WeekDays)box.Tag;
                return result;
            }
            set
            {
                foreach (CheckBox box in Controls)
                    box.Checked = (value & (WeekDays)box.Tag) != 0;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
