/*
 * Lists the media states stopped, paused and running, with None as the zero default value.
 */
using Melroro.Windows.Forms;
using System.Windows.Forms;

namespace Melroro.ExamClient.Views.Practice
{
    internal enum MediaStatus
    {
        None = 0,
        Stopped = 1,
        Paused = 2,
        Running = 3
    }
}
