/*
 * Supplies the exam-start password to the shared examing picture window. It reads the round and
 * the stored exam password from machine state, and finds the organization for the configured room.
 * It decrypts the password with that organization's ID, derives the core password, and caches it
 * for the current round.
 */
using System.Windows.Forms;
using Melroro.Windows.Forms;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Global;
using static Melroro.ExamClient.Global.ExamClientFile;
using static Melroro.BusinessCommon.Global.CommonFile;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Models.Files.MachineState;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// 考前端考试图片窗口
    /// </summary>
    public class PictureForm : Melroro.BusinessCommon.Views.Examing.PictureForm
    {
        /// <summary>
        /// Cached core password and the round it was computed for; a different RoundID on the
        /// machine forces recomputation.
        /// </summary>
        string corePassword = "";
        string currentRoundId = "";

        public PictureForm()
        {
        }

        protected override string GetCorePassword()
        {
            MSMachine machine = MachineStateLService.GetMachine();
            if (machine == null || string.IsNullOrEmpty(machine.RoundID))
            {
                throw new BusinessException("数据不完整，无法获取正确的开考密码！");
            }
            //无需重新计算
            if (currentRoundId == machine.RoundID && !string.IsNullOrEmpty(corePassword))
            {
                return corePassword;
            }

            // The room's organization supplies the OrgID used both to decrypt the stored exam
            // password and to derive the core password.
            string roomId = ExamConfigFile.RoomId;
            if (string.IsNullOrEmpty(roomId) || OrganizationInfoFile.GetOrganizationByRoomId(roomId) == null)
            {
                throw new BusinessException("数据不完整，无法获取正确的开考密码！");
            }
            currentRoundId = machine.RoundID;
            string orgId = OrganizationInfoFile.GetOrganizationByRoomId(roomId).OrgID;
            string pwd = EncryptRoundPwdLService.DecryptTestPwd(orgId, machine.ExamPwd);
            corePassword = EncryptRoundPwdLService.GetCorePassword(orgId, machine.RoundID, pwd);
            return corePassword;
        }
    }
}
