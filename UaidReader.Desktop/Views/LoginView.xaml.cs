using System.Windows.Controls;

namespace UaidReader.Desktop.Views
{
    /// <summary>
    /// The login view, bound to LoginViewModel
    /// </summary>
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            this.InitializeComponent();
        }
    }
}
