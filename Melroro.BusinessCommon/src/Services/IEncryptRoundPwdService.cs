namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// 加密场次口令
    /// </summary>
    public interface IEncryptRoundPwdService
    {
        /// <summary>
        /// Every method takes organizationId first. Only IsMonitorPwdRight also needs a room,
        /// matching RoomRoundInfo, which stores the monitor password per room and round.
        /// </summary>
        string GetCorePassword(string organizationId, string roundId, string testPwd);

        /// <summary>
        /// Takes the same three arguments as GetCorePassword. RPRound stores the test password per
        /// round with no room.
        /// </summary>
        bool IsTestPwdRight(string organizationId, string roundId, string testPwd);

        string GetPackPwd(string organizationId, string systemPwd);

        bool IsMonitorPwdRight(string organizationId, string roomId, string roundId, string monitorPwd);

        bool IsSystemPwdRight(string organizationId, string systemPwd);

        /// <summary>
        /// 加密系统口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="systemPwd"></param>
        /// <returns></returns>
        string EncryptSystemPwd(string organizationId, string systemPwd);

        /// <summary>
        /// 解密系统口令密文
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="systemPwdDes"></param>
        /// <returns></returns>
        string DecryptSystemPwd(string organizationId, string systemPwdDes);


        /// <summary>
        /// 加密场次考试口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="testPwd"></param>
        /// <returns></returns>
        string EncryptTestPwd(string organizationId, string testPwd);

        /// <summary>
        /// 解密场次考试口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="testPwdDes"></param>
        /// <returns></returns>
        string DecryptTestPwd(string organizationId, string testPwdDes);
    }
}
