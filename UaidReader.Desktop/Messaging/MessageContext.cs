using System.Windows;
using UaidReader.Abstraction;

namespace UaidReader.Desktop.Messaging
{
    /// <summary>
    /// Shows the messages in WPF message boxes; it can be called from any thread.
    /// </summary>
    class MessageContext : IMessageContext
    {
        public void ShowMessage(string title, string message)
        {
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ShowErrorMessage(string title, string message)
        {
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
