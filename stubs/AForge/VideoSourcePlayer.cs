// Stand-in for AForge.NET's AForge.Controls.VideoSourcePlayer (not served by any registry): a
// WinForms control that shows the last frame its video source delivered and hands out a copy of it.
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;

namespace AForge.Controls
{
    public class VideoSourcePlayer : Control
    {
        private IVideoSource videoSource;
        private Bitmap currentFrame;
        private readonly object sync = new object();

        public VideoSourcePlayer()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null) videoSource.NewFrame -= OnNewFrame;
                videoSource = value;
                if (videoSource != null) videoSource.NewFrame += OnNewFrame;
            }
        }

        public void Start()
        {
            if (videoSource != null) videoSource.Start();
        }

        public void Stop()
        {
            if (videoSource != null) videoSource.SignalToStop();
        }

        /// <summary>当前帧的副本, 还没有帧时为 null</summary>
        public Bitmap GetCurrentVideoFrame()
        {
            lock (sync)
            {
                return currentFrame == null ? null : (Bitmap)currentFrame.Clone();
            }
        }

        private void OnNewFrame(object sender, NewFrameEventArgs e)
        {
            lock (sync)
            {
                if (currentFrame != null) currentFrame.Dispose();
                currentFrame = (Bitmap)e.Frame.Clone();
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (sync)
            {
                if (currentFrame != null)
                {
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
                }
            }
        }
    }
}
