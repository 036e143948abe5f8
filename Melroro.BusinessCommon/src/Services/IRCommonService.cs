using Melroro.BusinessCommon.Models.Files.PaperInfo;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// GetSystemPwd takes the organization id that GetOrganizationId returns.
    /// </summary>
    public interface IRCommonService
    {
        /// <summary>
        /// 得到当前机房的id
        /// </summary>
        string GetOrganizationId();

        /// <summary>
        /// 得到系统密码
        /// </summary>
        string GetSystemPwd(string organizationId);

        void Test();

        /// <summary>
        /// 得到试卷版本
        /// </summary>
        string GetPaperVersion();
    }
}
