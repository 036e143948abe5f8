/*
 * A modal dialog that asks for the system administrator password. The caller reads the public
 * systemPwd field once the dialog has returned OK.
 */
using Melroro.BusinessCommon.Models;
using Melroro.Windows.Forms;
using System;
using System.Windows.Forms;
using Melroro.ExamClient.Global;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// 继续导入时需要输入系统管理员密码的输入框
    /// </summary>
    public partial class ImportSystemPwdForm : DwForm
    {
        public ImportSystemPwdForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Written only by the OK handler, copied from the text box.
        /// </summary>
        public string systemPwd = "";

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            #region 取出前台数据
            systemPwd = txtImportSystemPwd.Text;
            // An empty entry shows a prompt and leaves DialogResult unset, so the dialog stays
            // open.
            if (string.IsNullOrEmpty(systemPwd))
            {
                MessageBox.Show("系统管理员密码必须输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion

            DialogResult = DialogResult.OK;
        }

        private void ImportSystemPwdForm_Load(object sender, EventArgs e)
        {
            txtImportSystemPwd.Text = "";
            txtImportSystemPwd.Select();
        }

        /// <summary>
        /// 响应回车键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportSystemPwdForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same validation as OK. KeyPreview is enabled, so the form sees the
            // key before the text box does.
            if (e.KeyCode == Keys.Return)
            {
                this.btnOK_Click(this, e);
            }
        }
    }
}
