/*
 * Runs the example's Main end to end on the two list files while a WinForms timer plays the user
 * on the modal mapping dialog, then checks the console output it captured.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FTTXImportUtility;
using FTTXImportUtility.Example;
using Xunit;

namespace TELTATRA.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void DonePrintsTheMappingsAndTheTargetFields()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // This timer ticks on the UI thread, and ShowDialog keeps pumping that thread's
            // messages, so the handler can reach the dialog while Main is blocked in it.
            using (var timer = new Timer { Interval = 50 })
            {
                // Plays the user: Default, then Done.
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<FormMap>().FirstOrDefault();
                    if (form == null || !form.Visible)
                        return;
                    // Stopping before clicking keeps a later tick from pressing the buttons a
                    // second time.
                    timer.Stop();
                    form.Find<Button>("buttonDefault").PerformClick();
                    form.Find<Button>("buttonDone").PerformClick();
                };
                timer.Start();
                // Console.Out is swapped only around Main and put back in finally, so a failing
                // assertion can't leave later tests writing into this buffer.
                Console.SetOut(output);
                try
                {
                    Assert.Equal(0, Program.Main(new[] { "source-list.txt", "target-list.txt" }));
                }
                finally
                {
                    Console.SetOut(console);
                }
            }

            var lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Mappings:", lines[0]);
            Assert.Contains("  Street (StreetLookup) -> Street (Street)", lines.Skip(1).Take(4));
            Assert.Equal("Fields of Connections:", lines[5]);
            Assert.Equal("  Created (Created) DateTime read-only", lines[10]);
        }
    }
}
