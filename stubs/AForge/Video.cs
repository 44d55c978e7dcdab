// Stand-in for AForge.NET's AForge.Video and AForge.Video.DirectShow (not served by any registry):
// a video source hands each new frame to its NewFrame handlers. DirectShow does not exist here, so
// the device list that FilterInfoCollection reads is empty and a capture device yields no frames.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; private set; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        void Start();
        void SignalToStop();
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        /// <summary>DirectShow 视频输入设备类别</summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public string MonikerString { get; private set; }
    }

    /// <summary>某一类别下的设备; 此处没有 DirectShow, 列表为空</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
        }
    }

    public class VideoCaptureDevice : IVideoSource
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
        }

        /// <summary>没有帧, 处理者无需保存</summary>
        public event NewFrameEventHandler NewFrame { add { } remove { } }

        public void Start()
        {
        }

        public void SignalToStop()
        {
        }
    }
}
