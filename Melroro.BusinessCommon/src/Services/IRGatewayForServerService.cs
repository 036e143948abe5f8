namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// Both password getters can return null, so callers must check the result before using it.
    /// </summary>
    public interface IRGatewayForServerService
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

        /// <summary>
        /// 是否包括完整的试卷压缩数据包和试卷数据包
        /// </summary>
        bool IsDataComplete();
    }
}
