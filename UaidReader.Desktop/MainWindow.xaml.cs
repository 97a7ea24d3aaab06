using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Desktop.ViewModels;
using UaidReader.Desktop.Views;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace UaidReader.Desktop
{
    /// <summary>
    /// Shows the login view, and the passport view after a login. The view models raise their
    /// events on worker threads, so every handler goes through the dispatcher.
    /// </summary>
    public partial class MainWindow : Window
    {
        private IAppCore appCore;
        private IMessageContext messageContext;
        private LoginViewModel loginViewModel;

        public MainWindow(IAppCore appCore, IMessageContext messageContext)
        {
            this.InitializeComponent();
            this.appCore = appCore;
            this.messageContext = messageContext;
            this.loginViewModel = new LoginViewModel(appCore);
            this.loginViewModel.Logined += this.OnLogined;
            this.loginViewModel.Reseted += this.OnChangePin;
            this.ShowLogin();
        }

        private void ShowLogin()
        {
            this.Content = new LoginView { DataContext = this.loginViewModel };
        }

        /// <summary>
        /// Waits for the read, so the login view stays busy until the passport view replaces it.
        /// </summary>
        private void OnLogined(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(this.ShowPassportAsync).Wait();
        }

        /// <summary>
        /// Shows the passport view once the card is read; after a failed read, which the view model
        /// has told, the login view stays.
        /// </summary>
        private async Task ShowPassportAsync()
        {
            var passportViewModel = new PassportViewModel(this.appCore);
            try
            {
                if (!await passportViewModel.InitializeAsync())
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            passportViewModel.Back += (sender, e) => this.Dispatcher.Invoke(this.ShowLogin);
            passportViewModel.Exit += (sender, e) => this.Dispatcher.Invoke(Application.Current.Shutdown);
            passportViewModel.ChangePin += this.OnChangePin;
            this.Content = new PassportView { DataContext = passportViewModel };
        }

        private void OnChangePin(object sender, AccessType accessType)
        {
            this.Dispatcher.Invoke(() => new ChangePinWindow(this.appCore, this.messageContext, accessType) { Owner = this }.ShowDialog());
        }
    }
}
