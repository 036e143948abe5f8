/*
 * A label that starts with the shared default font and owns a components container, which is
 * disposed together with the label.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// Label
    /// </summary>
    public class DwLabel : Label
    {
        private IContainer components;

        public DwLabel()
        {
            InitializeComponent();
            this.Font = Setting.DefaultFont;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
