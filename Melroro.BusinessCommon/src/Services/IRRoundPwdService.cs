/*
 * Reads and stores system passwords per organization, and exam passwords per organization and
 * round.
 */
namespace Melroro.BusinessCommon.Services
{
    public interface IRRoundPwdService
    {
        /// <summary>
        /// 得到系统请求密码
        /// </summary>
        string GetSystemPwd(string organizationId);

        /// <summary>
        /// 得到考试请求密码
        /// </summary>
        string GetTestPwd(string organizationId, string roundId);

        /// <summary>
        /// Counterpart to GetSystemPwd, keyed by the same organization id.
        /// </summary>
        void SetSystemPwd(string organizationId, string systemPwd);

        void SetTestPwd(string organizationId, string roundId, string testPwd);
    }
}
