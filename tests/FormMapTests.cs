/*
 * Drives a shown FormMap over the example's two list files through its buttons and list boxes, and
 * checks its mapping table, mapping list and result label after each action. xUnit builds a new
 * instance for each test, so every test starts from a fresh form and freshly loaded lists and
 * disposes the form afterwards. Fields are looked up by title through the collection's indexer,
 * which throws ArgumentException for a title the file doesn't hold. Where a button may open a
 * message box, Click answers it and returns text that the tests compare with the expected message,
 * or null where none should appear.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FTTXImportUtility;
using FTTXImportUtility.Example;
using Microsoft.SharePoint;
using Xunit;

namespace TELTATRA.Tests
{
    public sealed class FormMapTests : System.IDisposable
    {
        private readonly SPList _source = Program.LoadList("source-list.txt");
        private readonly SPList _target = Program.LoadList("target-list.txt");
        private readonly FormMap _form;

        public FormMapTests()
        {
            _form = new FormMap(_source, _target);
            // DoEvents lets the shown form handle its pending messages before the first test step
            // touches its controls.
            _form.Show();
            Application.DoEvents();
        }

        public void Dispose() => _form.Dispose();

        private ListBox Source => _form.Find<ListBox>("listBoxSource");
        private ListBox Target => _form.Find<ListBox>("listBoxTarget");
        private ListBox Mappings => _form.Find<ListBox>("listBoxRoadMap");
        private string Count => _form.Find<Label>("labelResult").Text;

        private string Click(string button, string answer = "OK")
        {
            // The button's click runs inside AnswerMessageBox, which is given the button to press
            // for any box that opens.
            return WinFormsHelpers.AnswerMessageBox(answer, _form.Find<Button>(button).PerformClick);
        }

        private void Map(string source, string target, string answer = "OK")
        {
            // Both list boxes hold the SPField objects themselves, so selecting means handing over
            // the same instance the list holds.
            Source.SelectedItem = _source.Fields[source];
            Target.SelectedItem = _target.Fields[target];
            Click("buttonAddMap", answer);
        }

        /// <summary>
        /// The mapping table is keyed by the target field's Id; each SPField draws its own Guid
        /// when built, so the key stays tied to that one field object.
        /// </summary>
        private ItemTag MappingOf(string target) => (ItemTag)_form.RoadMap[_target.Fields[target].Id];

        [Fact]
        public void OpeningShowsTheListTitlesAndTheFieldsOfBothLists()
        {
            Assert.Equal("Source:Subscribers", _form.Find<Label>("labelSourceTitle").Text);
            Assert.Equal("Target:Connections", _form.Find<Label>("labelTargetTitle").Text);
            Assert.Equal(_source.Fields.Cast<SPField>(), Source.Items.Cast<SPField>());
            Assert.Equal(_target.Fields.Cast<SPField>(), Target.Items.Cast<SPField>());
        }

        [Fact]
        public void AddMapMapsTheSelectedFieldsAndTheCountFollows()
        {
            Map("Address", "Address");
            Map("Connection Date", "Connection Date");

            Assert.Equal("Result: 2 mappings", Count);
            Assert.Equal(2, Mappings.Items.Count);
            Assert.Same(_source.Fields["Address"], MappingOf("Address").SourceField);
            // The text is source title and internal name, an arrow, then target title and internal
            // name; the two lists give this field different internal names.
            Assert.Equal("Connection Date (ConnectionDate) -> Connection Date (Connection_Date)", MappingOf("Connection Date").ToString());
            Assert.False(MappingOf("Address").ExtractTextOnlyFromLookUp);
        }

        [Fact]
        public void AddMapWithNothingSelectedAsksForASelection()
        {
            // Only the source side is chosen, and a selection on one side alone isn't enough to
            // add a mapping.
            Source.SelectedItem = _source.Fields["Title"];

            Assert.Equal("Select map first", Click("buttonAddMap"));
            Assert.Empty(Mappings.Items);
        }

        [Fact]
        public void AddMapRefusesMoreMappingsThanTargetColumns()
        {
            // Default gives four mappings and the manual one on the read-only Created makes five,
            // which equals the target's five fields, so the next add is refused.
            Click("buttonDefault");
            Map("Created", "Created");
            Assert.Equal(_target.Fields.Count, Mappings.Items.Count);

            Source.SelectedItem = _source.Fields["Title"];
            Target.SelectedItem = _target.Fields["Title"];
            Assert.Equal("Cannot add more than in target list columns", Click("buttonAddMap"));
            Assert.Equal(_target.Fields.Count, Mappings.Items.Count);
        }

        [Theory]
        [InlineData("Yes", true)]
        [InlineData("No", false)]
        public void AddMapFromALookupAsksWhetherToTakeOnlyItsText(string answer, bool textOnly)
        {
            Source.SelectedItem = _source.Fields["Street"];
            Target.SelectedItem = _target.Fields["Street"];

            var question = Click("buttonAddMap", answer);

            Assert.StartsWith("Source field Street(StreetLookup) is SPFieldLookup", question);
            Assert.Equal(textOnly, MappingOf("Street").ExtractTextOnlyFromLookUp);
        }

        [Fact]
        public void RemoveDropsTheSelectedMappingAndAsksForOneWhenNoneIsSelected()
        {
            Map("Title", "Title");
            Map("Address", "Address");

            Assert.Equal("Select first item which to delete", Click("buttonRemove"));
            Assert.Equal(2, Mappings.Items.Count);

            Mappings.SelectedItem = MappingOf("Title");
            // With a mapping selected, the removal asks nothing, so no message text comes back.
            Assert.Null(Click("buttonRemove"));

            Assert.Equal(new[] { MappingOf("Address") }, Mappings.Items.Cast<ItemTag>());
            Assert.False(_form.RoadMap.ContainsKey(_target.Fields["Title"].Id));
            Assert.Equal("Result: 1 mappings", Count);
        }

        [Fact]
        public void RemoveAllDropsEveryMapping()
        {
            Map("Title", "Title");
            Map("Address", "Address");

            Click("buttonRemoveAll");

            Assert.Empty(Mappings.Items);
            Assert.Empty(_form.RoadMap);
            Assert.Equal("Result: 0 mappings", Count);
        }

        [Fact]
        public void DefaultMapsWritableTargetFieldsToSourceFieldsOfTheSameTitle()
        {
            Click("buttonDefault");

            var mapped = _form.RoadMap.Values.Cast<ItemTag>().ToList();
            Assert.Equal(new[] { "Address", "Connection Date", "Street", "Title" }, mapped.Select(m => m.TargetField.Title).OrderBy(t => t));
            Assert.All(mapped, m => Assert.Same(_source.Fields[m.TargetField.Title], m.SourceField));
            Assert.Equal(4, Mappings.Items.Count);
            Assert.Equal("Result: 4 mappings", Count);
        }

        [Fact]
        public void NewColumnMakesTheSourceFieldATargetColumnInTheDefaultViewAndMapsIt()
        {
            Source.SelectedItem = _source.Fields["Port Count"];

            // A new column opens no message box when its name is free.
            Assert.Null(Click("buttonNewColumn"));

            // The collection's Add strips the space from the title, so "Port Count" becomes the
            // internal name PortCount.
            var column = _target.Fields.GetFieldByInternalName("PortCount");
            Assert.Equal("Port Count", column.Title);
            Assert.Equal("Number", column.TypeAsString);
            Assert.Equal(new[] { "PortCount" }, _target.DefaultView.ViewFields);
            Assert.Same(column, Target.SelectedItem);
            Assert.Same(_source.Fields["Port Count"], MappingOf("Port Count").SourceField);
            Assert.Equal("Result: 1 mappings", Count);
        }

        [Fact]
        public void NewColumnRefusesAnInternalNameThatExists()
        {
            Source.SelectedItem = _source.Fields["Address"];

            // The source field's internal name Address is already taken in the target, so the
            // column is refused and the target keeps its five fields.
            Assert.Equal("There is column with specific name Address", Click("buttonNewColumn"));
            Assert.Equal(5, _target.Fields.Count);
            Assert.Empty(Mappings.Items);
        }

        [Fact]
        public void HoveringAFieldShowsItsInternalName()
        {
            var onMouseMove = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
            var toolTip = (ToolTip)typeof(FormMap).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);

            // OnMouseMove is protected, hence the reflection call; y = ItemHeight * 2 + 2 falls
            // inside the third row, which holds Street.
            onMouseMove.Invoke(Source, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, Source.ItemHeight * 2 + 2, 0) });

            Assert.Equal("StreetLookup", toolTip.GetToolTip(Source));
        }

        [Fact]
        public void SetSourcesPointsTheDialogAtOtherLists()
        {
            Map("Title", "Title");
            var other = new SPList("Orders");
            other.Fields.Add(new SPField("Text", "Order No"));

            // The old source list becomes the new target, and the mapping made before the switch
            // is dropped together with the result count.
            _form.SetSources(other, _source);

            Assert.Equal("Source:Orders", _form.Find<Label>("labelSourceTitle").Text);
            Assert.Equal("Target:Subscribers", _form.Find<Label>("labelTargetTitle").Text);
            Assert.Equal(new[] { "Order No" }, Source.Items.Cast<SPField>().Select(f => f.Title));
            Assert.Equal(_source.Fields.Cast<SPField>(), Target.Items.Cast<SPField>());
            Assert.Empty(Mappings.Items);
            Assert.Empty(_form.RoadMap);
            Assert.Equal("Result: 0 mappings", Count);
        }
    }
}
