using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TELTATRA.SystemPlatform.ImportUtility.GUI.Dialogs;
using TELTATRA.SystemPlatform.ImportUtility.Helpers;

namespace TELTATRA.SystemPlatform.ImportUtility.GUI
{
    #region Header

    /// <summary>
    /// Interaction logic for GalaxyScreen.xaml
    /// </summary>
    #endregion
    public partial class GalaxyScreen 
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GalaxyScreen"/> class.
        /// </summary>
        public GalaxyScreen()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the OnClick event of the BrowseGalaxyButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void BrowseGalaxyButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Every handler on this screen reads and writes the wizard state through the
            // DataContext; without a PageState there is nothing to update, so the click is
            // ignored.
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            //open galaxy combo dialog
            vm.UpdateGalaxies();
            // The dialog shares the same PageState, so choosing a galaxy there sets Galaxy on this
            // page directly; the list is refreshed first so it is current when shown.
            var dialog = new GalaxySelectorDialog {DataContext = vm, Owner = Window.GetWindow(this)};
            dialog.ShowDialog();
        }

        /// <summary>
        /// Handles the OnClick event of the BrowseFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void BrowseFile_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            var initialDir = FilePathHelper.GetConfigurationFilePath();
            var fileBrowser = new OpenFileDialog {Filter = "WIN-911 V7 Configuration Files (.mdb)|*.mdb"};
            if (!string.IsNullOrEmpty(initialDir))
                fileBrowser.InitialDirectory = initialDir;
            var result = fileBrowser.ShowDialog();
            if (result != true) return;
            try
            {
                vm.MDBPath = fileBrowser.FileName;
                // The busy indicator is bound to IsBusy and covers the screen while the file is
                // checked.
                vm.IsBusy = true;
                var versionCheck = vm.CheckVersion();
                var daExists = false;
                if (versionCheck)
                    daExists = !string.IsNullOrEmpty(vm.GetAccessName());
                vm.IsBusy = false;
                // Moving on needs all three: a galaxy chosen, a file with a passing version check,
                // and a non-empty access name. Choosing a file before a galaxy leaves CanAdvance
                // false.
                vm.CanAdvance = !string.IsNullOrEmpty(vm.Galaxy) && versionCheck && daExists;
                if (!versionCheck)
                {
                    MessageBox.Show(
                        "Your mdb file does not appear to be valid. Ensure that its schema is the latest version by saving it with the latest version of the configurator.",
                        "An error was encountered", MessageBoxButton.OK, MessageBoxImage.Error);
                    // A failed version check reports only that error; the access-name message
                    // would add nothing.
                    return;
                }
                if (!daExists)
                    MessageBox.Show(
                        "Your mdb file does not have an ArchestrA Direct Connect configured. Configure a Data Source with the WIN-911 Configurator before running the import.",
                        "An error was encountered", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                // A check that throws must not leave the screen covered by the busy indicator,
                // nor let the wizard advance with a file that was never checked.
                vm.IsBusy = false;
                vm.CanAdvance = false;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the OnSelectionChanged event of the AuthenticationSelection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void AuthenticationSelection_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = AuthenticationSelection.SelectedItem as ComboBoxItem;
            // Setting SelectedIndex from code leaves IsHighlighted false, so only a selection the
            // user actually makes is handled.
            if (item == null || !item.IsHighlighted) return;
            var security = item.Content.ToString();
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            switch (security)
            {
                case "Windows":
                    vm.AuthenticationType = AuthenticationType.OS;
                    break;
                case "None":
                    vm.AuthenticationType = AuthenticationType.None;
                    break;
                case "Galaxy":
                    vm.AuthenticationType = AuthenticationType.Galaxy;
                    break;
                // The cases must match the ComboBoxItem texts in the XAML exactly; renaming an
                // item there ends up here.
                default:
                    throw new ArgumentException("Invalid security mode selected.");
            }

            // The user and password fields are shown only for Galaxy authentication.
            AuthenticationGrid.Visibility = vm.AuthenticationType == AuthenticationType.Galaxy
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be bound, so it is copied
        /// into the state on every change.
        /// </summary>
        private void PassBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as PageState;
            if (vm != null)
                vm.Password = PassBox.Password;
        }

        #endregion
    }
}
