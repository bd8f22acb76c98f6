/*
 * Runs an action while a WinForms timer on the same thread sets the result of each visible modal
 * form every 100 ms and records its caption. The timer ticks only while the action pumps messages,
 * as a modal ShowDialog does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UpdateClient.Tests
{
    /// <summary>Answers the modal dialogs that an action shows, as a user pressing their default button.</summary>
    internal static class Dialogs
    {
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // OpenForms is copied first because setting DialogResult closes a modal form,
                // which changes the collection.
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form);
                foreach (Form form in open)
                {
                    if (form.Modal && form.Visible)
                    {
                        seen.Add(form.Text);
                        form.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }
    }
}
