/*
 * Modal dialog that asks for the invigilator password and closes with DialogResult.OK only when
 * the password checks out for this room's organization, this room and the machine's current round;
 * the close button returns Cancel. The owner must set MachineStateLService and
 * EncryptRoundPwdLService before the save button is pressed, because the check calls both.
 */
using System;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Global;
using Melroro.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// 监考密码输入：调整时间、撤销交卷前校验本试室本场次的监考密码
    /// </summary>
    public partial class SetMonitorPwdForm : DwPopupForm
    {
        /// <summary>
        /// Injected services; nothing in this form assigns them, so they stay null until the caller
        /// sets the properties.
        /// </summary>
        private IMachineStateService machineStateLService;
        private IEncryptRoundPwdService encryptRoundPwdLService;

        public SetMonitorPwdForm()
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
            // A blank or whitespace-only entry is rejected before any service call, and the dialog
            // stays open.
            if (txtMonitorPwd == null || string.IsNullOrEmpty(txtMonitorPwd.Text.Trim()))
            {
                MessageBox.Show("监考密码必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //校验监考密码是否正确
            MSMachine machine = MachineStateLService.GetMachine();
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            Organization organization = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId);
            // The organization is found from the configured room id, and if none matches the entry
            // counts as wrong. The untrimmed text is what gets checked, so surrounding spaces
            // matter.
            if (organization == null || !this.EncryptRoundPwdLService.IsMonitorPwdRight(organization.OrgID, roomId, machine.RoundID, txtMonitorPwd.Text))
            {
                MessageBox.Show("监考密码错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clearing the box lets the user type again; DialogResult stays unset, so the
                // dialog remains open.
                txtMonitorPwd.Text = "";
                return;
            }
            // Setting DialogResult closes the modal dialog and reports success to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void SetMonitorPwdForm_Load(object sender, EventArgs e)
        {
            // Clears any earlier entry and puts focus in the box each time the form loads.
            txtMonitorPwd.Text = "";
            this.txtMonitorPwd.Select();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
