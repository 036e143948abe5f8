namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// 机构服务接口
    /// </summary>
    public interface IOrganizationService
    {
        /// <summary>
        /// 获取地区机构名称
        /// </summary>
        string GetAreaOrganizationName(string roomId);

        /// <summary>
        /// 获取最终机构名称
        /// </summary>
        string GetFinalOrganizationName(string roomId);

        /// <summary>
        /// 获取考点名称
        /// </summary>
        string GetPointOrganizationName(string roomId);
    }
}
