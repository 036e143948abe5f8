using System;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.RoomRound;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.Files.RoundInfo;
using Melroro.BusinessCommon.Models.Files.ExamArrange;


namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// 考试信息服务接口
    /// </summary>
    public interface IExamInfoService
    {
        /// <summary>
        /// 获取考点信息
        /// </summary>
        /// <returns></returns>
        Organization GetOrganization();

        /// <summary>
        /// 获取试室列表
        /// </summary>
        /// <returns></returns>
        List<Room> GetRoomList();

        /// <summary>
        /// 获取考试场次列表
        /// </summary>
        /// <returns></returns>
        List<Round> GetRoundList();


        /// <summary>
        /// 获取指定考生信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        Exam GetExaminee(String roomId, String roundId, String examineeId);


        /// <summary>
        /// 获取考生信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <returns></returns>
        List<Exam> GetExamineeList(String roomId, String roundId);

        /// <summary>
        /// 获取数据是否完整
        /// </summary>
        /// <returns></returns>
        bool IsDataComplete();

        /// <summary>
        /// 获取Gateway数据是否完整
        /// </summary>
        /// <returns></returns>
        bool IsDataCompleteGateWay();

        /// <summary>
        /// 考生信息是否存在
        /// </summary>
        /// <returns></returns>
        bool ExamnieeInfoExists();

        /// <summary>
        /// 试卷文件是否存在
        /// </summary>
        /// <returns></returns>
        bool PaperFileExists();

        /// <summary>
        /// 试卷文件是否存在（Gateway)
        /// </summary>
        /// <returns></returns>
        bool PaperFileExistsForGateway();

        /// <summary>
        /// 根据试室id获取此试室的场次信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        List<Round> GetRoundListByRoom(String roomId);

        /// <summary>
        /// 根据试室编号获取试室信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        Room GetRoomById(string roomId);

        /// <summary>
        /// 考生登录是否允许
        /// </summary>
        /// <param name="currentRoundId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        bool IsAllowLogin(string currentRoundId, string roomId);
    }
}
