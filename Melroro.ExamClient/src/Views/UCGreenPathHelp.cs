/*
 * Displays a fixed panel of help labels describing exam-machine shortcut functions; it contains no
 * behaviour beyond its layout.
 */
using System.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    public partial class UCGreenPathHelp : UserControl
    {
        public UCGreenPathHelp()
        {
            InitializeComponent();
        }
    }
}
