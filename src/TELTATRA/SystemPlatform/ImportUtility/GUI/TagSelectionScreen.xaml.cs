using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELTATRA.SystemPlatform.ImportUtility.GUI.Dialogs;
using TELTATRA.SystemPlatform.ImportUtility.Helpers;
using GalaxyBrowse = TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse;
using Telerik.Windows.Controls;

namespace TELTATRA.SystemPlatform.ImportUtility.GUI
{
    #region Header

    /// <summary>
    /// Interaction logic for TagSelectionScreen.xaml
    /// </summary>
    #endregion
    public partial class TagSelectionScreen
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSelectionScreen"/> class.
        /// </summary>
        public TagSelectionScreen()
        {
            InitializeComponent();
            // Groups are read from the database on Loaded rather than in the constructor, because
            // the DataContext is not yet set there.
            Loaded += (s, a) =>
            {
                // The groups are loaded first, so that there is a first item to select.
                (DataContext as PageState)?.GetGroupsFromMDB();
                GroupComboBox.SelectedIndex = 0;
            };
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the OnClick event of the AddGroupButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddGroupButton_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            var dialog = new AddGroupDialog {DataContext = vm, Owner = Window.GetWindow(this)};
            var result = dialog.ShowDialog();
            if (result == true && !string.IsNullOrEmpty(dialog.NewGroup))
            {
                vm.AddGroup(dialog.NewGroup);
                vm.NewGroupName = dialog.NewGroup;
                // The group just added is the last one; a cancelled dialog keeps the selection.
                GroupComboBox.SelectedIndex = GroupComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Handles the OnClick event of the RefreshButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RefreshButton_OnClick(object sender, RoutedEventArgs e)
        {
            (DataContext as PageState)?.Refresh();
        }

        /// <summary>
        /// Handles the OnSelectionChanged event of the AlarmGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Windows.Controls.SelectionChangeEventArgs"/> instance containing the event data.</param>
        private void AlarmGrid_OnSelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            // Next is allowed only while at least one row is selected in the grid.
            vm.CanAdvance = AlarmGrid.SelectedItems.Cast<object>().Any();
            // The selected-tag list is updated with the added and removed items of each change,
            // not rebuilt. It only matches the grid if every change arrives through this handler.
            vm.SelectedTagsForImport.AddRange(e.AddedItems.Cast<GalaxyBrowse.Tag>());
            foreach (var tag in e.RemovedItems.Cast<GalaxyBrowse.Tag>())
                vm.SelectedTagsForImport.Remove(tag);
        }

        /// <summary>
        /// Handles the OnSelectionChanged event of the AckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void AckBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = AckBox.SelectedItem as ComboBoxItem;
            // Only a selection the user makes is handled; choices made from code do not change
            // AutoAck.
            if (item == null || !item.IsHighlighted) return;
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            // The item texts are matched with Contains, so the XAML labels must keep these words.
            // If no label matches, AutoAck keeps its previous value.
            if (item.Content.ToString().Contains("Never"))
                vm.AutoAck = AutoAck.None;
            if (item.Content.ToString().Contains("On Alarm"))
                vm.AutoAck = AutoAck.OnAlarm;
            if (item.Content.ToString().Contains("On Return To Normal"))
                vm.AutoAck = AutoAck.OnNormal;
        }

        #endregion
    }
}
