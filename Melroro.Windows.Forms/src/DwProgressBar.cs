using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// ProgressBar
    /// </summary>
    public class DwProgressBar : ProgressBar
    {
    }
}
