using System.Windows.Controls;

namespace UaidReader.Desktop.Views
{
    /// <summary>
    /// The passport view, bound to PassportViewModel
    /// </summary>
    public partial class PassportView : UserControl
    {
        public PassportView()
        {
            this.InitializeComponent();
        }
    }
}
