/*
 * A TrackBar that adds nothing to the standard control beyond owning a components container, which
 * it creates on construction and disposes with itself.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace Melroro.Windows.Forms
{
  public  class DwTrackBar:TrackBar
    {
        public DwTrackBar()
        {
            InitializeComponent();
        }

        private IContainer components;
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
