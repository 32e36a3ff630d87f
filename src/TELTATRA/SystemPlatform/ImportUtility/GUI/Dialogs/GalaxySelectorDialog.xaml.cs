using System.Windows;
using System.Windows.Input;

namespace TELTATRA.SystemPlatform.ImportUtility.GUI.Dialogs
{
    #region Header

    /// <summary>
    /// Interaction logic for GalaxySelectorDialog.xaml
    /// </summary>
    #endregion
    public partial class GalaxySelectorDialog
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GalaxySelectorDialog"/> class.
        /// </summary>
        public GalaxySelectorDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// If nothing is selected, OK still sets Galaxy to null and closes. That clears any galaxy
        /// chosen earlier.
        /// </summary>
        private void BtnDialogOk_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as PageState;
            if (vm == null) return;
            vm.Galaxy = Galaxies.SelectedItem as string;
            Close();
        }

        /// <summary>
        /// Handles the OnMouseDoubleClick event of the Galaxies control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Galaxies_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var galaxy = Galaxies.SelectedItem as string;
            // A double-click on an empty area or a non-string item leaves Galaxy unchanged and
            // keeps the dialog open.
            if (string.IsNullOrEmpty(galaxy)) return;
            var vm = DataContext as PageState;
            if (vm == null) return;
            vm.Galaxy = galaxy;
            Close();
        }

        #endregion
    }
}
