/*
 * A dialog form based on DwForm: fixed border, centered on screen, topmost, kept out of the
 * taskbar and without minimize or maximize boxes.
 */
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 弹出的对话框窗体：居中、置顶、固定边框，不显示在任务栏，Esc关闭
    /// </summary>
    public class DwPopupForm : DwForm
    {
        public DwPopupForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Esc sets DialogResult to Cancel, which closes a form shown with ShowDialog;
                // returning true marks the key as handled.
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
