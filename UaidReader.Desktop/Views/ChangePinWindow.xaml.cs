using UaidReader.Abstraction;
using UaidReader.Common;
using System;
using System.Windows;

namespace UaidReader.Desktop.Views
{
    /// <summary>
    /// Takes the new PIN and PUK and sets them on the card opened with the access type given.
    /// </summary>
    public partial class ChangePinWindow : Window
    {
        private IAppCore appCore;
        private IMessageContext messageContext;
        private AccessType accessType;

        public ChangePinWindow(IAppCore appCore, IMessageContext messageContext, AccessType accessType)
        {
            this.InitializeComponent();
            this.appCore = appCore;
            this.messageContext = messageContext;
            this.accessType = accessType;
        }

        /// <summary>
        /// A lost connection counts as a failure.
        /// </summary>
        private async void OnChange(object sender, RoutedEventArgs e)
        {
            this.IsEnabled = false;
            bool result;
            try
            {
                result = await this.appCore.ChangePinPuk(this.PinBox.Text, this.PukBox.Text, this.accessType);
            }
            catch (Exception)
            {
                result = false;
            }

            if (result)
            {
                this.messageContext.ShowMessage("Зміна PIN", "PIN і PUK змінено");
                this.Close();
            }
            else
            {
                this.messageContext.ShowErrorMessage("Зміна PIN", "PIN і PUK не змінено");
                this.IsEnabled = true;
            }
        }
    }
}
