/*
 * Practice-mode login screen built on UCLogin. Init puts the machine into a practice setup before
 * the base Init runs: the examinee ID is shown and read-only, several buttons are hidden, and a
 * fixed room, machine entry and exam password are written. Any error from that setup is swallowed.
 * The OK handler checks for a seat ID, finds the examinee for the stored room, round and examinee
 * ID, and requires the user to accept an explanation dialog. Only then does it call RightExaminee
 * on the machine state service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melroro.ExamClient.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Views.Examing;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.Framework.Core;
using Melroro.Common.Util;

namespace Melroro.ExamClient.Views.Practice
{
    [ToolboxItem(false)]
    public partial class UCPracticeLogin : UCLogin
    {
        public UCPracticeLogin()
        {
            InitializeComponent();
        }

        #region 初始化、加载信息
        /// <summary>
        /// 控件加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void UCLogin_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 练习登录初始化
        /// </summary>
        public override void Init()
        {
            // Any exception here is discarded, so base.Init still runs even if some values were
            // not written.
            try
            {
                ExamClientFile.ExamConfigFile.ShowExamineeId = "1";

                btnTestRound.Visible = false;
                txtExamineeId.ReadOnly = true;
                btnShowKeyboard.Visible = false;
                txtExamineeId.BackColor = System.Drawing.Color.White;
                btnClear.Visible = false;

                // The room, machine entry and password are fixed literals here rather than read
                // from configuration.
                ExamConfigLService.UpdateRoomId("110101001");//设置考试机所在试室

                MachineStateLService.UpdateMachine("00", "1001", MachineUtil.GetLocalIP(), "1");
                MachineStateLService.UpdateExamPwd("0000");//设置默认密码为0000
                // Runs after the room and machine entry are written.
                this.SetExamineeId();//设置考试座位号
            }
            catch (Exception)
            {

            }

            // Runs after the practice values are in place.
            base.Init();
        }


        #endregion

        #region 操作事件

        /// <summary>
        /// 登录按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOk_Click(object sender, EventArgs e)
        {
            MSMachine machine = MachineStateLService.GetMachine();

            string roomID = ExamClientFile.ExamConfigFile.RoomId;
            string seatID = machine.MachineID;
            if (string.IsNullOrEmpty(seatID))
            {
                MessageBox.Show("座位号为空无法登录，请设置座位号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The examinee is looked up by the room from the config file plus the round and
            // examinee ID from the machine entry.
            machine = MachineStateLService.GetMachine();

            Exam currExaminee = ExamInfoLService.GetExaminee(roomID, machine.RoundID, machine.ExamineeID);
            if (currExaminee == null)
            {
                string msgInfo = "[" + roomID + "]试室[" + machine.RoundID + "]场次没有准考证为[" + machine.ExamineeID + "]的考生！";
                MessageBox.Show(msgInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            MessageForm frmMessage = ApplicationContextManager.Get<MessageForm>("MessageForm");
            frmMessage.Title = "说明";
            frmMessage.Description = "  \r\n  考生练习版仅限考生考前模拟练习使用，考生练习时上机操作方法与实际考试一致，具体题型以实际考试为准。\r\n  " +
            "\r\n  实际考试试卷总分为100分，考生成绩具体计算方式:(考生实测得分点/总得分点)×100。";
            frmMessage.SetTextStyle();
            // Closing the explanation with anything other than OK cancels the login.
            if (frmMessage.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Reached only after the seat, examinee and explanation checks all pass.
            MachineStateLService.RightExaminee();
        }
        #endregion

    }
}
