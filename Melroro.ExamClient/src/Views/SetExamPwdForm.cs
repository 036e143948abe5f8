/*
 * A modal dialog collects the exam-start password and checks it against the organization found
 * from the configured room id and the machine's current round. A wrong password clears the box and
 * keeps the dialog open. A correct one is written to the machine state, copied to examPwdVar and
 * closes the dialog with OK. Enter triggers the same path as the OK button.
 */
using System;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services;
using Melroro.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    public partial class SetExamPwdForm : DwPopupForm
    {
        private IMachineStateService machineStateLService;
        private IEncryptRoundPwdService encryptRoundPwdLService;

        /// <summary>
        /// This is set only on a successful save, so callers should read it after the dialog
        /// returns OK.
        /// </summary>
        public string examPwdVar;

        public SetExamPwdForm()
        {
            InitializeComponent();
        }

        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }

        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get { return encryptRoundPwdLService; }
            set { encryptRoundPwdLService = value; }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The emptiness check trims the text, so a password of only spaces is rejected, but a
            // password that passes is used untrimmed.
            if (txtExamPwd == null || string.IsNullOrEmpty(txtExamPwd.Text.Trim()))
            {
                MessageBox.Show("开考密码必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string examPwd = txtExamPwd.Text;

            //校验开考密码是否正确
            MSMachine machine = MachineStateLService.GetMachine();
            string roomId=ExamClientFile.ExamConfigFile.RoomId;
            // The organization is resolved from the room id in the exam config, not from the
            // current organization used elsewhere.
            Organization organization =CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId);
            if (!this.EncryptRoundPwdLService.IsTestPwdRight( organization.OrgID,machine.RoundID, examPwd))
            {
                MessageBox.Show("密码错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtExamPwd.Text = "";
                return;
            }

            //将开考密码写入考试机文件
            MachineStateLService.UpdateExamPwd(examPwd);
            examPwdVar = examPwd;
            // Setting DialogResult closes the modal dialog and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void SetExamPwdForm_Load(object sender, EventArgs e)
        {
            txtExamPwd.Text = "";
            this.txtExamPwd.Select();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            
        }

        /// <summary>
        /// KeyPreview is on, so Enter anywhere in the form reaches this handler and runs the save
        /// logic.
        /// </summary>
        private void SetExamPwdForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnSave_Click(this, e);
            }
        }
    }
}
