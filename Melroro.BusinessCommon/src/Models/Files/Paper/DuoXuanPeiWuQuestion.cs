/*
 * Adds no members to BaseWithSubQuestion, only a separate serializable type.
 */
using System;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    public class DuoXuanPeiWuQuestion : BaseWithSubQuestion
    {
        public DuoXuanPeiWuQuestion() { }
    }
}
