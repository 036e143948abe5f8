/*
 * Exam-client version of the shared answer panel. It takes the room id from the exam config file
 * and fills the examinee, room and round labels. To load the paper, it decrypts the stored exam
 * password with the id of the organization that owns the room.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Views.Examing;
using Melroro.Common.Exceptions;
using Melroro.ExamClient.Global;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Melroro.ExamClient.Views
{
    [ToolboxItem(false)]
    public class UCAnswerPanel : Melroro.BusinessCommon.Views.Examing.UCAnswerPanel, IDisposable
    {
        public UCAnswerPanel()
        {
        }

        protected override void LoadPaper(MSMachine machine)
        {
            // Checks run before any decryption. A missing password, an empty room id or a room
            // with no organization each throw a BusinessException, and no paper is loaded.
            String ExamPwd = machine.ExamPwd;
            if (String.IsNullOrEmpty(ExamPwd))
            {
                throw new BusinessException("数据不完整，开考密码为空");
            }
            String roomId = ExamClientFile.ExamConfigFile.RoomId;
            if (String.IsNullOrEmpty(roomId) || CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId) == null)
            {
                throw new BusinessException("数据不完整，无法获取正确的开考密码！");
            }
            // This repeats the lookup checked above, so it is known to be non-null here.
            String orgId = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId).OrgID;
            ExamPwd = this.EncryptRoundPwdLService.DecryptTestPwd(orgId, ExamPwd);
            this.PaperLService.LoadPaper(ExamPwd);
        }

        protected override void SetExamineeInfo()
        {
            // The room id is copied into the inherited roomId field before the machine id,
            // examinee and subject are set; examinee and subject text are joined into one label.
            this.roomId = ExamClientFile.ExamConfigFile.RoomId;
            this.SetMachineId();

            String examineeStr = this.SetExaminee();
            examineeStr += this.SetSubject();

            this.lblExaminee.Text = examineeStr;
        }

        protected override void SetRoomRoundInfo()
        {
            String roomId = ExamClientFile.ExamConfigFile.RoomId;
            Room room = CommonFile.RoomInfoFile.GetRoomById(roomId);

            String roomInfo = "";
            if (room != null && !String.IsNullOrEmpty(room.RoomName))
            {
                roomInfo = "当前试室：" + room.RoomName;
            }
            else
            {
                roomInfo = "当前试室：试室未知";
            }

            MSMachine machine = this.MachineStateLService.GetMachine();
            // For example, RoundID "2" adds 第2场; a null machine or an empty round id adds the
            // unknown-round text instead.
            if (machine != null && !String.IsNullOrEmpty(machine.RoundID))
            {
                roomInfo += " 当前场次：" + String.Format("第{0}场", machine.RoundID);
            }
            else
            {
                roomInfo += " 场次未知";
            }
            this.lblRoom.Text = roomInfo;
        }

    }
}
