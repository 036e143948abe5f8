/*
 * Thin service behind IRCommonService that answers three lookups: the current organization's OrgID
 * from the organization info file, the system password through the injected RoundPwdLService, and
 * the paper version through PaperInfoUtil. Its services are set through properties, so
 * RoundPwdLService must be assigned before GetSystemPwd is called.
 */
namespace Melroro.BusinessCommon.Services.Impl
{
    public class CommonService : IRCommonService
    {
        private IExamInfoService examInfoLService;

        private IRoundPwdService roundPwdLService;

        public IExamInfoService ExamInfoLService
        {
            get { return examInfoLService; }
            set { examInfoLService = value; }
        }

        public IRoundPwdService RoundPwdLService
        {
            get { return roundPwdLService; }
            set { roundPwdLService = value; }
        }

        /// <summary>
        /// 获得单位编号
        /// </summary>
        /// <returns></returns>
        public string GetOrganizationId()
        {
            Models.Files.OrganizationInfo.Organization currentOrganization =
                Global.CommonFile.OrganizationInfoFile.GetCurrentOrganization();
            // No current organization and an empty OrgID both give "", never null.
            if (currentOrganization == null ||
                string.IsNullOrEmpty(currentOrganization.OrgID))
            {
                return "";
            }
            return currentOrganization.OrgID;
        }

        /// <summary>
        /// 获得系统的Pwd
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns></returns>
        public string GetSystemPwd(string organizationId)
        {
            // No null check is made here; a null organizationId is passed straight to the round
            // password service.
            return RoundPwdLService.GetSystemPwd(organizationId);
        }

        /// <summary>
        /// 获得卷版本
        /// </summary>
        /// <returns></returns>
        public string GetPaperVersion()
        {
            // Gives "" when the paper info file is absent or has no version.
            return Global.PaperInfoUtil.GetPaperVersion();
        }

        public void Test()
        {
        }
    }
}
