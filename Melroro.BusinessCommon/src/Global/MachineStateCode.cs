/*
 * Machine state codes; only the waiting-to-start value 0 is defined here.
 */
namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 考试机状态码（与StateCodeEnum的数值一致）
    /// </summary>
    public enum MachineStateCode
    {
        等待开考 = 0
    }
}
