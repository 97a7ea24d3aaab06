/*
 * Shows notices as Android alert dialogs built on the context given at construction, which must
 * not be null. Error messages and plain messages look the same: a title, the text and an Ok button
 * whose handler does nothing, so the dialog simply closes.
 */
namespace UaidReader.Droid.Notifications
{
    using Android.App;
    using Android.Content;
    using System;
    using UaidReader.Abstraction;

    internal class MessageContext : IMessageContext
    {
        private Context context;
        public MessageContext(Context context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
        }

        public void ShowErrorMessage(string title, string message)
        {
            new AlertDialog.Builder(context).SetPositiveButton("Ok", (sender, args) => { }).SetMessage(message).SetTitle(title).Show();
        }

        public void ShowMessage(string title, string message)
        {
            new AlertDialog.Builder(context).SetPositiveButton("Ok", (sender, args) => { }).SetMessage(message).SetTitle(title).Show();
        }
    }
}
