/*
 * Shows one label whose designer text is replaced by Texts.BootMessage at construction.
 */
using System.Windows.Forms;

namespace TeldaLin.Assist.Client
{
    public partial class LoadingScreen : UserControl
    {
        public LoadingScreen()
        {
            this.InitializeComponent();
            this.lblLoading.Text = Texts.BootMessage;
        }
    }
}
