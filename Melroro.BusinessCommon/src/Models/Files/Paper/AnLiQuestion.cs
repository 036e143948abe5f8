using System;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    /// <summary>
    /// 案例分析题
    /// </summary>
    [Serializable]
    public class AnLiQuestion : BaseWithSubQuestion
    {
    }
}
