/*
 * Tests the UCMap row control: the two string lists given to its constructor fill the source and
 * target combo boxes in order, and its minus button raises RemoveClick with the row as sender
 * until CanRemove is set false, which disables the button.
 */
using System.Linq;
using System.Windows.Forms;
using FTTXImportUtility;
using Xunit;

namespace TELTATRA.Tests
{
    public class UCMapTests
    {
        [Fact]
        public void SetSourcesFillsBothComboBoxes()
        {
            using (var row = new UCMap(new[] { "Title", "Address" }, new[] { "Name" }))
            {
                Assert.Equal(new object[] { "Title", "Address" }, row.Find<ComboBox>("comboBoxSource").Items.Cast<object>());
                Assert.Equal(new object[] { "Name" }, row.Find<ComboBox>("comboBoxTarget").Items.Cast<object>());
            }
        }

        [Fact]
        public void TheMinusButtonRaisesRemoveClickWithTheRowUnlessRemovingIsDisabled()
        {
            using (var form = new Form())
            using (var row = new UCMap())
            {
                form.Controls.Add(row);
                // PerformClick does nothing unless the button can be selected, which needs it
                // visible, so the row is put on a shown form first.
                form.Show();
                object sender = null;
                row.RemoveClick += (s, e) => sender = s;
                var minus = row.Find<Button>("buttonRemove");

                minus.PerformClick();
                Assert.Same(row, sender);

                sender = null;
                row.CanRemove = false;
                // A disabled button ignores PerformClick, so sender must stay null.
                minus.PerformClick();
                Assert.False(minus.Enabled);
                Assert.Null(sender);
            }
        }
    }
}
