using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PlanBuilder.Tests
{
    /// <summary>
    /// Answers the modal windows that open while a test's action runs, as a user would.
    /// </summary>
    static class Ui
    {
        public static void Answer(Action<Form> handler, Action body)
        {
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Posted, so that a window the handler opens is answered in turn.
                    if (form.Modal && form.Visible && handled.Add(form))
                        form.BeginInvoke(new Action(() => handler(form)));
                }
            };
            timer.Start();
            try
            {
                body();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        public static void Click(Control parent, string text)
        {
            Button button = All(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == text);
            button.PerformClick();
        }

        /// <summary>
        /// Clicks a check box as the mouse does: it toggles and raises Click.
        /// </summary>
        public static void Click(CheckBox checkBox)
        {
            checkBox.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(checkBox, new object[] { EventArgs.Empty });
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
