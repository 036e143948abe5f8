namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 机器数据完整性枚举
    /// </summary>
    public enum MachineDataCompleteEnum
    {
        /// <summary>
        /// 数据不完整
        /// </summary>
        UnComplete=0,

        /// <summary>
        /// 数据完整
        /// </summary>
        Complete=1
        
    }
}
