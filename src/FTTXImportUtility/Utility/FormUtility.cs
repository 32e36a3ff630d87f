/*
 * Extension methods on Form that show modal message boxes owned by the form. Each one fixes the
 * buttons, the icon and, in some overloads, the caption. ShowMessageRequest is the only one that
 * returns the user's choice, offering Yes and No buttons.
 */
namespace FTTXImportUtility.Utility
{
    using System.Windows.Forms;

    internal static class FormUtility
    {
        public static void ShowMessage(this Form form, string message, string caption)
        {
            MessageBox.Show(form, message, caption);
        }

        public static void ShowMessageError(this Form form, string message, string caption)
        {
            MessageBox.Show(form, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowMessageError(this Form form, string message)
        {
            // Uses the form's own title text as the caption.
            MessageBox.Show(form, message, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowMessageInformation(this Form form, string message, string caption)
        {
            MessageBox.Show(form, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowMessageInformation(this Form form, string message)
        {
            // The caption is always the fixed word "Information".
            MessageBox.Show(form, message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowMessageRequest(this Form form, string message)
        {
            return MessageBox.Show(form, message, "Request decision", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
