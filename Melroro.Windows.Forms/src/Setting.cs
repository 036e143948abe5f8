using System.Drawing;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 控件的公共设置
    /// </summary>
    public static class Setting
    {
        /// <summary>
        /// 控件默认字体
        /// </summary>
        public static readonly Font DefaultFont = new Font("宋体", 9F);
    }
}
