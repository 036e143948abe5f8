/*
 * A picture box whose TipText, when set, is registered as its tooltip if the control is created on
 * a DwForm.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// PictureBox
    /// </summary>
    public class DwPictureBox : PictureBox
    {
        private string tipText;

        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // A null TipText skips the tooltip; the text is read only when the control is created.
            if (tipText != null)
            {
                DwForm form = this.FindForm() as DwForm;
                if (form != null)
                {
                    form.SetToolTip(tipText, this);
                }
            }
        }
    }
}
