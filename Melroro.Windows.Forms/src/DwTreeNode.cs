using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 带值的树节点
    /// </summary>
    public class DwTreeNode : TreeNode
    {
        /// <summary>
        /// Any payload attached to the node; the BindSource methods of DwTreeView fill it.
        /// </summary>
        private object value;

        /// <summary>
        /// 节点对应的值
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
