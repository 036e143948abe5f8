/*
 * Lets the operator pick this machine's exam room and round and enter the start password, then
 * saves that choice. On load it fills both lists from ExamInfoLService. It locks the room list
 * when the config file names a room found in the list, and locks the round list when SetRound was
 * given "00" beforehand. Submitting, by button or Enter, checks the three inputs, asks for
 * confirmation and verifies the password for the chosen room's organization. Only then does it
 * write the room, the round with the local IP, and the password through the services. All four
 * service properties must be set before the form loads or submits.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services;
using Melroro.Windows.Forms;
using System;
using System.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    public partial class SetRoundForm : DwPopupForm
    {
        public SetRoundForm()
        {
            InitializeComponent();
        }

        public IExamInfoService ExamInfoLService { get; set; }
        public IMachineStateService MachineStateLService { get; set; }
        public IExamConfigService ExamConfigLService { get; set; }
        /// <summary>
        /// 开考密码校验服务
        /// </summary>
        public IEncryptRoundPwdService EncryptRoundPwdLService { get; set; }

        //单击"确定按钮"
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (null == cbbRoomList.SelectedValue || string.IsNullOrEmpty(cbbRoomList.SelectedValue.ToString()))
            {
                MessageBox.Show("试室必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (null == cbbRoundList.SelectedValue || string.IsNullOrEmpty(cbbRoundList.SelectedValue.ToString()))
            {
                MessageBox.Show("场次必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (null == txtExamPwd || string.IsNullOrEmpty(txtExamPwd.Text.Trim()))
            {
                MessageBox.Show("开考密码必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The confirmation shows the display names, while the saved values below are the
            // selected IDs.
            string strConfirm = "您确定将当前试室设置为[" + cbbRoomList.Text + "],当前场次设置为[" + cbbRoundList.Text + "]吗？";
            if (DialogResult.OK != MessageBox.Show(strConfirm, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
            {
                return;
            }

            string roomID = cbbRoomList.SelectedValue.ToString();
            string roundID = cbbRoundList.SelectedValue.ToString();
            string examPwd = txtExamPwd.Text;
            var organization = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomID);
            // The password is checked against the organization that owns the chosen room, so the
            // same password may fail for a room of another organization.
            if (!EncryptRoundPwdLService.IsTestPwdRight(organization.OrgID, roundID, examPwd))
            {
                MessageBox.Show("密码错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The field is cleared on a mismatch so the operator retypes it, and the form
                // stays open.
                txtExamPwd.Text = "";
                return;
            }

            // These writes run only after both the confirmation and the password check have
            // passed.
            ExamConfigLService.UpdateRoomId(roomID);
            MachineStateLService.UpdateMachine(roundID, null, Common.Util.MachineUtil.GetLocalIP(), null);
            MachineStateLService.UpdateExamPwd(examPwd);

            // Setting DialogResult closes the modal form and reports success to the caller.
            DialogResult = DialogResult.OK;
        }

        private void SetRoundForm_Load(object sender, EventArgs e)
        {
            cbbRoundList.Enabled = true;
            cbbRoomList.DataSource = ExamInfoLService.GetRoomList();
            cbbRoomList.DisplayMember = "RoomName";
            cbbRoomList.ValueMember = "RoomID";
            cbbRoomList.AdjustComboBoxDropDownListWidth();
            string roomID = ExamClientFile.ExamConfigFile.RoomId;
            if (!string.IsNullOrEmpty(roomID))
            {
                cbbRoomList.Value = roomID;
                // An empty Text means the stored ID matched no room, so the list stays editable.
                if (!string.IsNullOrEmpty(cbbRoomList.Text))
                {
                    cbbRoomList.Enabled = false;
                }
            }

            cbbRoundList.DataSource = ExamInfoLService.GetRoundList();
            cbbRoundList.DisplayMember = "RoundName";
            cbbRoundList.ValueMember = "RoundID";
            cbbRoundList.SelectedIndex = 0;
            // Only the value "00" locks the round list; any other value passed to SetRound is
            // ignored.
            if (!string.IsNullOrEmpty(round) && "00".Equals(round))
            {
                cbbRoundList.Value = round;
                cbbRoundList.Enabled = false;
            }

            txtExamPwd.Text = "";
            // round is reset after each load, so SetRound must be called again before every
            // showing.
            round = "";
            txtExamPwd.Select();
        }

        /// <summary>
        /// 响应回车键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetRoundForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter goes through the same validation and confirmation path as the OK button.
                this.btnSubmit_Click(this, e);
            }
        }

        private void dwButton1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private string round = "";
        /// <summary>
        /// 设置场次信息（首场）
        /// </summary>
        /// <param name="myround"></param>
        public void SetRound(string myround)
        {
            round = myround;
        }
    }
}
