/*
 * Offers the same get and set pairs as IRRoundPwdService, plus setters for crypt-form passwords
 * that take no organization id.
 */
namespace Melroro.BusinessCommon.Services
{
    public interface IRoundPwdService
    {
        /// <summary>
        /// 得到系统请求密码
        /// 如果没有得到当前系统密码，则返回null
        /// </summary>
        string GetSystemPwd(string organizationId);

        /// <summary>
        /// 得到考试请求密码
        /// 如果没有得到当前考试密码，则返回null
        /// </summary>
        string GetTestPwd(string organizationId, string roundId);

        void SetSystemPwd(string organizationId, string systemPwd);

        void SetTestPwd(string organizationId, string roundId, string testPwd);


        /// <summary>
        /// Takes only the crypt-form value, so this system password has no organization key.
        /// </summary>
        void SetCryptSystemPwd(string cryptSystemPwd);

        /// <summary>
        /// Keys the crypt-form test password by round alone.
        /// </summary>
        void SetCryptTestPwd(string roundId, string cryptTestPwd);
    }
}
