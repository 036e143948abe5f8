/*
 * Empty user control whose only setup is its designer layout.
 */
using System.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    public partial class UCAnswerProcess : UserControl
    {
        public UCAnswerProcess()
        {
            InitializeComponent();
        }
    }
}
