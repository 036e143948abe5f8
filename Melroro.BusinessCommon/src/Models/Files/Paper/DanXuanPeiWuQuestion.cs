/*
 * Adds nothing to BaseWithSubQuestion; only its type name sets it apart.
 */
using System;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    public class DanXuanPeiWuQuestion : BaseWithSubQuestion
    {
    }
}
