using System.Windows;

namespace TELTATRA.SystemPlatform.ImportUtility.GUI.Dialogs
{
    #region Header

    /// <summary>
    /// Asks for the name of a new alarm group.
    /// </summary>
    #endregion
    public partial class AddGroupDialog
    {
        public AddGroupDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name entered, once the user has pressed OK.
        /// </summary>
        public string NewGroup { get; private set; }

        private void BtnDialogOk_OnClick(object sender, RoutedEventArgs e)
        {
            NewGroup = GroupNameBox.Text.Trim();
            DialogResult = true;
        }
    }
}
