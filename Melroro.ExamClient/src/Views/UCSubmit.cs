/*
 * Submission-done screen: a rounded panel, centred in the control, holds a title, an examinee
 * line, an answered-count line, a time line and a leaving instruction. The constructor builds the
 * fixed labels. Init is called after MachineStateLService and AnswerLService are set, and fills in
 * the examinee, room, round and answer figures. The panel is centred again on every resize and
 * after Init.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Global;
using Melroro.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// 交卷界面：交卷成功的提示，考生信息和答题情况（已答题数、用时、调整时间）
    /// </summary>
    [ToolboxItem(false)]
    public class UCSubmit : UserControl
    {
        /// <summary>
        /// Built once in the constructor; the fields are readonly, so later code only changes label
        /// text.
        /// </summary>
        private readonly DwPanel pnlInformation;
        private readonly DwLabel lblTitle;
        private readonly DwLabel lblExaminee;
        private readonly DwLabel lblAnswer;
        private readonly DwLabel lblTime;
        private readonly DwLabel lblTip;

        public UCSubmit()
        {
            BackColor = Color.FromArgb(236, 249, 255);
            // The panel must exist before the Label helper runs, because each label is added to
            // it.
            pnlInformation = new DwPanel
            {
                PanleStyle = PanelStyle.Round,
                CornerRadius = 8,
                ForegroundColor = Color.FromArgb(182, 224, 241),
                Size = new Size(520, 300),
                Anchor = AnchorStyles.None
            };
            // The last argument is the label's top offset inside the panel. Labels are 500 wide at
            // x 10, which centres them in the 520-wide panel.
            lblTitle = Label(new Font("黑体", 20F, FontStyle.Bold), Color.FromArgb(0, 87, 146), 30);
            lblTitle.Text = "交卷成功";
            lblExaminee = Label(new Font("宋体", 12F), Color.Black, 100);
            lblAnswer = Label(new Font("宋体", 12F), Color.Black, 140);
            lblTime = Label(new Font("宋体", 12F), Color.Black, 180);
            lblTip = Label(new Font("宋体", 12F, FontStyle.Bold), Color.FromArgb(255, 96, 0), 230);
            lblTip.Text = "您已交卷，请按监考老师的指示离开考场。";
            Controls.Add(pnlInformation);
        }

        public IMachineStateService MachineStateLService { get; set; }

        public IAnswerService AnswerLService { get; set; }

        /// <summary>
        /// 显示当前考生和答卷的情况
        /// </summary>
        public void Init()
        {
            MSMachine machine = MachineStateLService.GetMachine();
            // A missing machine record gives an empty examinee id and round instead of an
            // exception.
            string examineeId = machine == null ? "" : machine.ExamineeID;
            // Without an examinee info file the name stays empty, and a null examinee id is looked
            // up as an empty string.
            Examinee examinee = CommonFile.ExamineeInfoFile == null ? null : CommonFile.ExamineeInfoFile.GetExamineeByID(examineeId ?? "");
            lblExaminee.Text = "准考证号：" + examineeId + "    姓名：" + (examinee == null ? "" : examinee.ExamineeName)
                + "    试室：" + ExamClientFile.ExamConfigFile.RoomId + "    场次：" + (machine == null ? "" : machine.RoundID);
            // If loading the answer file throws a BusinessException, it is caught here, and the
            // screen still shows whatever counts and times the answer service can give.
            try
            {
                AnswerLService.SetAnswerFile();
            }
            catch (Melroro.Common.Exceptions.BusinessException)
            {
            }
            // Shown as answered / total, for example 38 / 40.
            lblAnswer.Text = "已答题数：" + AnswerLService.GetAnswerCount() + " / " + AnswerLService.GetTotalCount();
            lblTime.Text = "用时：" + AnswerLService.GetTimeUsed() + "    调整时间：" + AnswerLService.GetAdjustTime();
            CenterInformation();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CenterInformation();
        }

        private void CenterInformation()
        {
            // The null check covers any size change raised before the panel field is assigned.
            if (pnlInformation != null)
            {
                // Math.Max pins the panel to the top or left edge when the control is smaller than
                // the panel. For example, a 400x600 control gives x = max(0, -60) = 0 and y = (600
                // - 300) / 2 = 150.
                pnlInformation.Location = new Point(Math.Max(0, (Width - pnlInformation.Width) / 2), Math.Max(0, (Height - pnlInformation.Height) / 2));
            }
        }

        /// <summary>
        /// Creates a centred, transparent label at the given top offset and adds it to the
        /// information panel, so pnlInformation must already be set.
        /// </summary>
        private DwLabel Label(Font font, Color color, int top)
        {
            DwLabel label = new DwLabel
            {
                Font = font,
                ForeColor = color,
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(10, top),
                Size = new Size(500, 36)
            };
            pnlInformation.Controls.Add(label);
            return label;
        }
    }
}
