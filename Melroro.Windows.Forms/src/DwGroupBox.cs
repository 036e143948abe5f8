/*
 * A GroupBox subclass whose only addition is a designer component container, disposed along with
 * the control.
 */
namespace Melroro.Windows.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class DwGroupBox : GroupBox
    {
        private IContainer components;

        public DwGroupBox()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
