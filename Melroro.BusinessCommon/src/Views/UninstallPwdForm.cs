/*
 * Asks for the uninstall password and accepts it only when it equals
 * Constant.GetUninstallPwd(orgid). The caller sets Orgid before showing the form, then reads
 * DialogResult and Pwd.
 */
using System;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Services.Impl;

namespace Melroro.BusinessCommon.Views
{
    public partial class UninstallPwdForm : Melroro.Windows.Forms.DwPopupForm
    {
        private IExamInfoService examInfoLService = new ExamInfoService();

        private string orgid = "";
        public string Orgid
        {
            get { return orgid; }
            set { orgid = value; }
        }

        private string pwd = "";
        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }

        public UninstallPwdForm()
            : base()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string password = this.txtDelDataPwd.Text;
            // Empty input is refused before any comparison, and focus goes back to the box.
            if (string.IsNullOrEmpty(password))
            {
                MessageBox.Show("卸载密码必须输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtDelDataPwd.Focus();
                return;
            }

            // On a mismatch the dialog stays open so the user can try again.
            if (!Constant.GetUninstallPwd(orgid).Equals(password))
            {
                MessageBox.Show("输入的卸载密码错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // DialogResult and Pwd are set before Close, so Pwd holds the matched password only on
            // this path.
            this.DialogResult = DialogResult.OK;
            pwd = password;
            this.Close();

        }

        /// <summary>
        /// Closes without setting DialogResult to OK, so Pwd keeps its previous value.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
