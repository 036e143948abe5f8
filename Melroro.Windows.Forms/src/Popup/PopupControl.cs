using System.Drawing;
using System.Windows.Forms;

namespace Melroro.Windows.Forms.Popup
{
    /// <summary>
    /// 弹出层：把内容控件显示在指定控件的下方，点击别处时自动关闭
    /// </summary>
    public class PopupControl : ToolStripDropDown
    {
        private readonly Control content;
        private readonly ToolStripControlHost host;

        public PopupControl(Control content)
        {
            this.content = content;
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            host = new ToolStripControlHost(content) { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty, ControlAlign = ContentAlignment.TopLeft };
            Items.Add(host);
            Size = host.Size = content.Size;
            content.SizeChanged += (sender, e) => Size = host.Size = content.Size;
        }

        /// <summary>
        /// 内容控件
        /// </summary>
        public Control Content
        {
            get { return content; }
        }

        /// <summary>
        /// 显示在控件的下方
        /// </summary>
        public void Show(Control control)
        {
            Show(control, Point.Empty);
        }

        /// <summary>
        /// 显示在控件的下方，再偏移offset
        /// </summary>
        public void Show(Control control, Point offset)
        {
            Size = host.Size = content.Size;
            base.Show(control, new Point(offset.X, control.Height + offset.Y));
            content.Focus();
        }
    }
}
