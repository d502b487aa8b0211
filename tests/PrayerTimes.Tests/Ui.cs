using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PrayerTimes.Tests
{
    /// <summary>
    /// Drives the program's windows as a person would: controls are reached by their field names,
    /// buttons are clicked, and the modal windows a click opens are answered.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        internal static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        internal static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        internal static void Click(object owner, string button)
        {
            object control = Get<object>(owner, button);
            if (control is ToolStripItem) ((ToolStripItem)control).PerformClick();
            else ((Button)control).PerformClick();
        }

        /// <summary>
        /// Whether the picture has any dark pixel inside the area, its edges left out.
        /// </summary>
        internal static bool Inked(Bitmap picture, Rectangle area)
        {
            for (int y = area.Top + 1; y < area.Bottom - 1; y++)
                for (int x = area.Left + 2; x < area.Right - 2; x++)
                    if (picture.GetPixel(x, y).GetBrightness() < 0.5f) return true;
            return false;
        }

        /// <summary>
        /// Runs the steps one at a time on the window, each after the message loop has had its turn,
        /// as a person's clicks come; a step may open dialogs for Answer to answer.
        /// </summary>
        internal static void Steps(Control window, params Action[] steps)
        {
            if (steps.Length > 0) window.BeginInvoke(new Action(() =>
            {
                steps[0]();
                Steps(window, steps.Skip(1).ToArray());
            }));
        }

        /// <summary>
        /// Runs the action and answers each modal window it opens: a message box is recorded and
        /// closed, a file dialog is given the file and confirmed, any other window goes to other.
        /// Returns the texts of the message boxes.
        /// </summary>
        internal static List<string> Answer(Action action, string file = null, Action<Form> other = null)
        {
            var messages = new List<string>();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !form.Modal || !seen.Add(form)) continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", Members);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else if (form.GetType().FullName.StartsWith("System.Windows.Forms."))
                    {
                        form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = file;
                        form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }
                    else other(form);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }
    }
}
