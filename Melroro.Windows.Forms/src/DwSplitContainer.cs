using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// SplitContainer
    /// </summary>
    public class DwSplitContainer : SplitContainer
    {
    }
}
