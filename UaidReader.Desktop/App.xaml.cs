/*
 * Wires the desktop services into one AppCore: PC/SC readers, crypto, file system, a data group
 * context over an ASN.1 reader, message boxes and verification. It awaits AppCore's initialization
 * before it creates and shows the main window.
 */
using UaidReader.Asn1;
using UaidReader.Crypto;
using UaidReader.Desktop.FileSystem;
using UaidReader.Desktop.Messaging;
using UaidReader.Desktop.Scard;
using UaidReader.Implementation;
using System.Windows;

namespace UaidReader.Desktop
{
    /// <summary>
    /// Start: makes AppCore with the desktop's classes, initializes it and shows the main window.
    /// </summary>
    public partial class App : Application
    {
        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Held in a variable because the main window is given this same instance as AppCore.
            var messageContext = new MessageContext();
            var appCore = new AppCore(
                new CardReaderManager(),
                new CryptoProvider(),
                new FileSystemProvider(),
                new DataGroupContext(new Asn1Reader()),
                messageContext,
                new VerificationContext());
            await appCore.InitializeAsync();

            this.MainWindow = new MainWindow(appCore, messageContext);
            this.MainWindow.Show();
        }
    }
}
