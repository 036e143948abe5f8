/*
 * Answers questions about the loaded exam data for both IExamInfoService and IRExamInfoService.
 * Organization, room, round and arrangement lookups read the shared CommonFile objects, while the
 * completeness checks only test whether files and folders exist under the execution directory.
 * IsAllowLogin combines both sources: it takes the room's rounds from the arrangement and round
 * info, orders them numerically, and then reads RoundState.xml to require that the preceding round
 * in that room has ended.
 */
using System;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.Files.RoundInfo;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Models.Files.RoomRound;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Models.Files.RoundState;
using Melroro.Common.Util;
using System.IO;
using Melroro.Common.Util.Files;
using Melroro.BusinessCommon.Models.Files.MachineState;

namespace Melroro.BusinessCommon.Services.Impl
{
    /// <summary>
    /// 考试信息服务实现类
    /// </summary>
    public class ExamInfoService : IExamInfoService,IRExamInfoService
    {
        /// <summary>
        /// 获取考点信息
        /// </summary>
        /// <returns></returns>
        public Organization GetOrganization()
        {
            return CommonFile.OrganizationInfoFile.GetCurrentOrganization();
        }

        /// <summary>
        /// 获取考点编号
        /// </summary>
        /// <returns></returns>
        public string GetOrganizationId()
        {
            Organization organization = CommonFile.OrganizationInfoFile.GetCurrentOrganization();
            // A missing organization and an empty OrgID both give null, so callers only need to
            // test for that one value.
            if (organization == null || string.IsNullOrEmpty(organization.OrgID))
            {
                return null;
            }
            return organization.OrgID;

        }

        /// <summary>
        /// 获取试室信息
        /// </summary>
        /// <returns></returns>
        public List<Room> GetRoomList()
        {
            return CommonFile.RoomInfoFile.Room;
        }

        /// <summary>
        /// 根据试室编号获取试室信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public Room GetRoomById(string roomId)
        {
            return CommonFile.RoomInfoFile.GetRoomById(roomId);
        }


        /// <summary>
        /// 获取场次
        /// </summary>
        /// <returns></returns>
        public List<Round> GetRoundList()
        {
            // A new list is returned on each call, and it is empty when ArrayUtil.IsNullOrEmpty
            // reports no source rounds.
            List<Round> result = new List<Round>();

            if (ArrayUtil.IsNullOrEmpty(CommonFile.RoundInfoFile.Round))
            {
                return result;
            }
            //对为显示 场次加编号后缀
            Round newRound;
            foreach (Round roundTemp in CommonFile.RoundInfoFile.Round)
            {
                // Each round is rebuilt as a new Round carrying only ExamTime, RoundID, RoundName
                // and TestPwd, so renaming it for display leaves the Round objects held by
                // CommonFile untouched.
                newRound = new Round();
                newRound.ExamTime = roundTemp.ExamTime;
                newRound.RoundID = roundTemp.RoundID;
                newRound.RoundName = roundTemp.RoundName;
                
                // Round 00 keeps its plain name; any other round gets its id as a prefix, so
                // RoundID "01" named "上午" becomes "01场：上午".
                if (roundTemp.RoundID!="00")
                {
                    newRound.RoundName = roundTemp.RoundID + "场：" + roundTemp.RoundName;
                }
                newRound.TestPwd = roundTemp.TestPwd;
                result.Add(newRound);

            }


            return result;
        }


        /// <summary>
        /// 获取考生信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        public Exam GetExaminee(string roomId, string roundId, string examineeId)
        {

            ExamArrange examArrange = CommonFile.ExamArrangeFile;
            // Arguments go in the order examineeId, roundId, roomId, which differs from this
            // method's own parameter order.
            return examArrange.GetExamByRoomRoundExamineeID(examineeId, roundId, roomId);
        }

        /// <summary>
        /// 获取考生信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <returns></returns>
        public List<Exam> GetExamineeList(string roomId, string roundId)
        {

            ExamArrange examArrange = CommonFile.ExamArrangeFile;
            // The arrangement call takes roundId before roomId, the reverse of this method's
            // parameters.
            return examArrange.GetExamListByRoomRound(roundId, roomId);
        }

        /// <summary>
        /// These paths are built once per instance from the execution directory; the checks below
        /// test only whether each entry exists, never its contents.
        /// </summary>
        private string examineePath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\ExamineeInfo.xml";
        private string paperPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Paper\\Papers";
        private string paperZipPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Paper\\papers.zip";
        /// <summary>
        /// 获取数据是否完整
        /// </summary>
        /// <returns></returns>
        public bool IsDataComplete()
        {
            // The client form of completeness needs the unpacked Papers folder, while
            // IsDataCompleteGateWay accepts papers.zip in its place.
            if (File.Exists(examineePath) && Directory.Exists(paperPath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取数据是否完整
        /// </summary>
        /// <returns></returns>
        public bool IsDataCompleteGateWay()
        {
            if (File.Exists(examineePath) && File.Exists(paperZipPath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 考生信息是否存在
        /// </summary>
        /// <returns></returns>
        public bool ExamnieeInfoExists()
        {
            if (File.Exists(examineePath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 试卷文件夹是否存在
        /// </summary>
        /// <returns></returns>
        public bool PaperFileExists()
        {
            if (Directory.Exists(paperPath))
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 存在已导出试卷压缩包文件
        /// </summary>
        /// <returns></returns>
        public bool PaperFileExistsForGateway()
        {
            // Checks for PaperInfo.xml beside the papers rather than for papers.zip itself.
            String paperInfo = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Paper\\PaperInfo.xml";
            if (File.Exists(paperInfo))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据试室编号获取场次列表
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public List<Round> GetRoundListByRoom(string roomId)
        {
            ExamArrange examArrange = CommonFile.ExamArrangeFile;
            // Round ids are taken in the order the arrangement returns them. Ids with no entry in
            // the round info are skipped, so the result can be shorter than the arrangement's
            // list, and the rounds carry no display prefix.
            List<string> lstRoundIds = examArrange.GetRoundList(roomId);//安排表中获取到考生被安排场次Id

            RoundInfo roundInfo = CommonFile.RoundInfoFile;
            List<Round> result = new List<Round>();

            Round round;
            foreach (string roundID in lstRoundIds)
            {
                round = roundInfo.GetRoundById(roundID);
                if (round != null)
                {
                    result.Add(round);
                }
            }
            return result;

        }

        /// <summary>
        /// 考生登录是否允许
        /// </summary>
        /// <param name="currentRoundId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public bool IsAllowLogin(string currentRoundId, string roomId)
        {
            // Both ids are required, and an empty one throws before any file is read.
            if (string.IsNullOrEmpty(currentRoundId) || string.IsNullOrEmpty(roomId))
            {
                throw new BusinessException("当前试室、场次为空！");
            }

            //获取当前试室下的所有场次信息
            List<Round> roundList = this.GetRoundListByRoom(roomId);
            if (roundList == null)
            {
                throw new BusinessException("当前试室下没有考试场次！");
            }

            // A room with no arranged rounds does not block login.
            if (roundList.Count == 0)
            {
                return true;
            }
            //把场次列表中的id转成int型，方便后面比较
            List<int> rdListForInt = new List<int>();
            foreach (Round rd in roundList)
            {
                if (!string.IsNullOrEmpty(rd.RoundID))
                {
                    // Round ids must be numeric text, or int.Parse throws FormatException; "02"
                    // and "2" both become 2.
                    rdListForInt.Add(int.Parse(rd.RoundID));
                }
            }
            //根据场次排序
            rdListForInt.Sort();
            int index;//当前登录的场次在当前场次列表中的index
            // destIndex stays -1 when the current round is the first one or is not in the room's
            // list at all.
            int destIndex = -1;//上一场考试的index
            //获取当前登录场次在当前登录场次列表中的index
            index = rdListForInt.IndexOf(int.Parse(currentRoundId));
            if (index > 0)
            {
                //获取上一场次的index
                destIndex = index - 1;
            }

            //如果是第一场考试，直接允许登录
            if (index == 0)
            {
                return true;
            }

            // Find returns the id whose first position equals destIndex, or 0 when none does, and
            // with destIndex -1 none does. Example: rounds 01, 02 and 03 with current 02 give the
            // sorted list [1,2,3], index 1, destIndex 0 and rdid 1.
            int rdid = rdListForInt.Find(
              delegate(int id)
              {
                  return rdListForInt.IndexOf(id) == destIndex;
              }
          );

            //未找到上一场次时，允许登录
            if (rdid == 0)
            {
                // A result of 0 covers both a current round missing from the list and a preceding
                // round whose id parses to 0, such as "00"; in both cases login is allowed.
                return true;
            }
            else
            {
                RoundState roundStateInfo = FileManager.Read<RoundState>(PathUtil.GetFullPath("\\Data\\RunData\\RoundState.xml"));
                //查找上一场次考试结束状态
                RSRound lastRound = roundStateInfo.GetRoundByRoundId(rdid.ToString().PadLeft(2, '0'));
                // The id is padded back to two digits, so 1 looks up "01" and 12 stays "12". Login
                // is allowed only if that record exists, belongs to this room and has state "2",
                // the EndState code.
                if (lastRound != null && lastRound.RoomID == roomId && lastRound.State == ((int)RoundStateCodeEnum.EndState).ToString())
                {
                    return true;
                }
                return false;
            }
        }
    }
}
