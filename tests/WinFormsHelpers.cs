using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono keeps one X connection; the forms of the tests must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELTATRA.Tests
{
    internal static class WinFormsHelpers
    {
        public static T Find<T>(this Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the action and, as a user would, presses the given button of the first message box
        /// that it opens. Returns that box's message, or null when none opened.
        /// </summary>
        public static string AnswerMessageBox(string button, Action action)
        {
            string message = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null)
                        return;
                    timer.Stop();
                    // Mono's message box draws its text itself, from this field.
                    message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
                };
                timer.Start();
                action();
            }
            return message;
        }
    }
}
