// Stand-in for the media player that the exam client's demo window (MediaPlayerForm) shows:
// a video renderer of the Windows desktop that is not to be had here. It keeps the file it is
// given and its play state, and draws a black screen with the file name and the state; it
// decodes no video.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MediaPlayer
{
    public class MediaPlayerControl : Control
    {
        private string url;

        public MediaPlayerControl()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>The media file; setting it stops the player.</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                PlayState = File.Exists(value) ? 1 : 0;
                Invalidate();
            }
        }

        /// <summary>0: no media, 1: stopped, 2: paused, 3: playing.</summary>
        public int PlayState { get; private set; }

        public void Play()
        {
            SetState(PlayState == 0 ? 0 : 3);
        }

        public void Pause()
        {
            SetState(PlayState == 3 ? 2 : PlayState);
        }

        public void Stop()
        {
            SetState(PlayState == 0 ? 0 : 1);
        }

        private void SetState(int state)
        {
            PlayState = state;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string[] names = { "no media", "stopped", "paused", "playing" };
            TextRenderer.DrawText(e.Graphics, Path.GetFileName(url ?? "") + "  " + names[PlayState], Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
