using System.ComponentModel;
using System.Windows;

namespace TELTATRA.SystemPlatform.ImportUtility.GUI
{
    #region Header

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    #endregion
    public partial class MainWindow
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // One PageState is shared by the whole wizard; each screen and dialog reaches it
            // through its inherited or assigned DataContext.
            DataContext = new PageState();
        }

        #endregion

        #region Page Navigation

        /// <summary>
        /// Handles the OnClick event of the Previous control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Previous_OnClick(object sender, RoutedEventArgs e)
        {
            // The slide direction is set before the page changes so that the transition uses it:
            // left to right when going back.
            Transition.SlideDirection = FlowDirection.LeftToRight;
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            vm.GoBack();
        }

        /// <summary>
        /// Handles the OnClick event of the Next control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Next_OnClick(object sender, RoutedEventArgs e)
        {
            // Right to left when going forward, the opposite of Previous.
            Transition.SlideDirection = FlowDirection.RightToLeft;
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            vm.GoNext();
        }

        /// <summary>
        /// Handles the OnClosing event of the MainWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            var vm = this.DataContext as PageState;
            if (vm == null) return;
            // Closing is cancelled unless the user explicitly answers Yes while CanExit is false.
            // This covers the title-bar close and any other path that raises Closing.
            if (!vm.CanExit)
            {
                var result =
                    MessageBox.Show(
                        "Exiting the import now may leave your configuration in an inconsistent state. Are you sure you wish to exit?",
                        "Exit import?", MessageBoxButton.YesNo);
                e.Cancel = result != MessageBoxResult.Yes;
            }
        }

        #endregion
    }
}
