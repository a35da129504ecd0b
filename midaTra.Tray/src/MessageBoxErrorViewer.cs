/*
 * Shows each error as a modal message box with an OK button and an error icon.
 */
using midaTra.Core.Interfaces;
using System.Windows.Forms;

namespace midaTra.Tray
{
    public class MessageBoxErrorViewer : IErrorViewer
    {
        public void ShowError(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
