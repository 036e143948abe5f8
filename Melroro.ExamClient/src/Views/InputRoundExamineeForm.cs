/*
 * Modal dialog that asks for a round and an examinee ID. On load it fills the round list from the
 * exam-info service and pre-fills both inputs from the machine record. On confirm it validates
 * them, stores them in RoundId and ExamineeId, and closes with DialogResult.OK. Both service
 * properties must be set before the form is shown, because the Load handler calls them.
 */
using System.Windows.Forms;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.Windows.Forms;

namespace Melroro.ExamClient.Views 
{
    public partial class InputRoundExamineeForm : DwPopupForm
    {
        public InputRoundExamineeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 考试管理业务逻辑接口
        /// </summary>
        public IExamInfoService ExamInfoLService
        {
            set { this.examInfoLService = value; }
            get { return this.examInfoLService; }
        }

        public IMachineStateService MachineStateLService
        {
            set { this.machineStateLService = value; }
            get { return this.machineStateLService; }
        }

        public string ExamineeId
        {
            set { this.examineeId = value; }
            get { return this.examineeId; }

        }

        public string RoundId
        {
            set { this.roundId = value; }
            get { return this.roundId; }
        }

        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // SelectedValue is null when the list is empty or nothing is chosen; otherwise it
            // holds a RoundID because of the ValueMember set in the Load handler.
            if (cbbRoundList.SelectedValue == null || string.IsNullOrEmpty(cbbRoundList.SelectedValue.ToString()))
            {
                MessageBox.Show("场次必须填写！", "提示", MessageBoxButtons.OK,MessageBoxIcon.Information);

                return;
            }

            if (string.IsNullOrEmpty(this.txtExamineeId.Text.Trim()))
            {
                MessageBox.Show("请填写准考证号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;

            }

            roundId = cbbRoundList.SelectedValue.ToString();

            // The ID is checked after trimming but stored as typed, so surrounding spaces are kept
            // in ExamineeId.
            examineeId = this.txtExamineeId.Text;

            // Setting DialogResult on a modal form closes it, while the cancel button's Close
            // leaves the result as Cancel, so callers should read RoundId and ExamineeId only
            // after OK.
            this.DialogResult = DialogResult.OK;
        }

        private void dwButton1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void InputRoundExamineeForm_Load(object sender, System.EventArgs e)
        {
            cbbRoundList.DataSource = ExamInfoLService.GetRoundList();

            cbbRoundList.DisplayMember = "RoundName";

            cbbRoundList.ValueMember = "RoundID";

            MSMachine m = MachineStateLService.GetMachine();
            if (!string.IsNullOrEmpty(m.ExamineeID))
            {
                txtExamineeId.Text = m.ExamineeID;
            }

            txtExamineeId.Text = m.ExamineeID;
            if (!string.IsNullOrEmpty(m.RoundID))
            {
                cbbRoundList.Value = m.RoundID;

            }

            txtExamineeId.Select();
        }
    }
}
