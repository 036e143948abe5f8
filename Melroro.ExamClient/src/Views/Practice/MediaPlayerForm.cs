/*
 * Plays the operation demo from Config/Custom/demo.avi. Playback starts when the form loads, and
 * it is stopped when the form closes. After each button action, ShowStatus reads the player's
 * state and enables only the buttons that fit that state.
 */
using System.Drawing;
using System.Windows.Forms;
using Melroro.Common.Util;
using Melroro.Windows.Forms;
using MediaPlayer;

namespace Melroro.ExamClient.Views.Practice
{
    /// <summary>
    /// 观看演示窗口：播放、暂停、停止考试机操作的演示（Config/Custom/demo.avi）
    /// </summary>
    public class MediaPlayerForm : DwPopupForm
    {
        private const string DemoFile = @"\Config\Custom\demo.avi";
        private readonly MediaPlayerControl player;
        private readonly DwButton btnPlay;
        private readonly DwButton btnPause;
        private readonly DwButton btnStop;

        public MediaPlayerForm()
        {
            Text = "观看演示";
            ClientSize = new Size(640, 520);
            player = new MediaPlayerControl { Location = new Point(10, 10), Size = new Size(620, 440), Font = new Font("宋体", 12F) };
            btnPlay = new DwButton { Text = "播  放", Location = new Point(300, 470), Size = new Size(100, 35) };
            btnPause = new DwButton { Text = "暂  停", Location = new Point(410, 470), Size = new Size(100, 35) };
            btnStop = new DwButton { Text = "停  止", Location = new Point(520, 470), Size = new Size(100, 35) };
            btnPlay.Click += (s, e) => { player.Play(); ShowStatus(); };
            btnPause.Click += (s, e) => { player.Pause(); ShowStatus(); };
            btnStop.Click += (s, e) => { player.Stop(); ShowStatus(); };
            Controls.Add(player);
            Controls.Add(btnPlay);
            Controls.Add(btnPause);
            Controls.Add(btnStop);
            Load += (s, e) =>
            {
                // The URL is set on Load rather than in the constructor, so the file is opened
                // only when the form is shown.
                player.URL = PathUtil.GetFullPath(DemoFile);
                player.Play();
                ShowStatus();
            };
            // Stopping on close keeps playback from continuing after the window is gone.
            FormClosing += (s, e) => player.Stop();
        }

        /// <summary>
        /// 演示的播放状态
        /// </summary>
        internal MediaStatus Status
        {
            // The player's raw state is cast to MediaStatus, so the enum values must match the
            // player's state numbers.
            get { return (MediaStatus)player.PlayState; }
        }

        private void ShowStatus()
        {
            // Stopped enables Play only, Running enables Pause and Stop, and Paused enables Play
            // and Stop. Any other state disables all three buttons.
            btnPlay.Enabled = Status == MediaStatus.Stopped || Status == MediaStatus.Paused;
            btnPause.Enabled = Status == MediaStatus.Running;
            btnStop.Enabled = Status == MediaStatus.Running || Status == MediaStatus.Paused;
        }
    }
}
