/*
 * Popup dialog that asks for the delete-data password. On OK it first checks that the exam data is
 * complete, then compares the typed text with the password Constant.GetDelDataPwd returns for
 * Orgid. It closes with DialogResult.OK and stores the text in Pwd only when both checks pass.
 * Callers set Orgid before showing the dialog and read Pwd afterwards.
 */
using System;
using System.Windows.Forms;
using Melroro.Windows.Forms;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Services.Impl;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Views
{
    /// <summary>
    /// 删除数据密码窗体
    /// </summary>
    public partial class DelDataPwdForm : DwPopupForm
    {
        //考试详细信息业务处理服务
        IExamInfoService examInfoLService = new ExamInfoService();

        /// <summary>
        /// Passed to GetDelDataPwd when OK is clicked, so it must be set before the user confirms;
        /// otherwise the empty default is passed.
        /// </summary>
        private string orgid = "";
        /// <summary>
        /// 组织id
        /// </summary>
        public string Orgid
        {
            get { return orgid; }
            set { orgid = value; }
        }

        //删除数据密码
        private string pwd = "";
        /// <summary>
        /// 删除数据密码
        /// </summary>
        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }

        /// <summary>
        /// 删除数据密码窗体构造函数
        /// </summary>
        public DelDataPwdForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //检查考试数据是否完整
            if (!examInfoLService.IsDataCompleteGateWay())
            {
                // Returning here keeps the dialog open with no result set, so the user can only
                // cancel or retry.
                MessageBox.Show("数据不完整，不允许执行该操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //得到删库密码
            string pwdStr = txtDelDataPwd.Text;
            // Empty input stops here and moves focus back to the text box without closing.
            if (string.IsNullOrEmpty(pwdStr))
            {
                MessageBox.Show("删除数据密码必须输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDelDataPwd.Focus();
                return;
            }

            // Equals is an exact ordinal comparison, so case and surrounding spaces must match the
            // stored password.
            if (!Constant.GetDelDataPwd(orgid).Equals(pwdStr))
            {
                MessageBox.Show("输入的删除数据密码错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Setting DialogResult before Close lets a ShowDialog caller see OK; the cancel path
            // never sets it.
            this.DialogResult = DialogResult.OK;

            pwd = pwdStr;

            //关闭窗口
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
