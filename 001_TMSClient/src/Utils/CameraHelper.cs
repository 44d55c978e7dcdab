/*
 * Manages one shared webcam for the app, using static state: the cached device list, the open
 * capture device and the player control that shows its frames. A caller picks a camera by its
 * position in CameraDevices, and SetCameraDevice opens it and starts the player. CaptureImage then
 * saves the player's current frame as a jpg file. CloseDevice stops the player and releases the
 * device, and SetCameraDevice calls it before opening another camera, so only one device is in use
 * at a time.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AForge.Controls;
using AForge.Video.DirectShow;

namespace TMS.Client.Util
{
    /// <summary>
    /// 摄像头: 选择设备, 在播放控件中显示, 抓拍保存为 jpg
    /// </summary>
    public static class CameraHelper
    {
        private static FilterInfoCollection _cameraDevices;
        private static VideoCaptureDevice _device;
        /// <summary>
        /// A default player exists from the start, and the setter ignores null, so _sourcePlayer is
        /// never null and Start, Stop and GetCurrentVideoFrame can always be called on it.
        /// </summary>
        private static VideoSourcePlayer _sourcePlayer = new VideoSourcePlayer();

        /// <summary>
        /// 是否在界面上显示画面
        /// </summary>
        public static bool IsDisplay { get; set; }

        /// <summary>
        /// 显示画面的播放控件
        /// </summary>
        public static VideoSourcePlayer SourcePlayer
        {
            get { return _sourcePlayer; }
            set
            {
                if (value != null)
                {
                    _sourcePlayer = value;
                }
            }
        }

        /// <summary>
        /// 摄像头列表
        /// </summary>
        public static FilterInfoCollection CameraDevices
        {
            get
            {
                // The device list is read only on first access. Cameras plugged in later appear
                // only after UpdateCameraDevices is called.
                if (_cameraDevices == null)
                {
                    UpdateCameraDevices();
                }
                return _cameraDevices;
            }
        }

        /// <summary>
        /// 重新读取摄像头列表
        /// </summary>
        public static FilterInfoCollection UpdateCameraDevices()
        {
            _cameraDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            return _cameraDevices;
        }

        /// <summary>
        /// 打开第 index 个摄像头
        /// </summary>
        public static void SetCameraDevice(int index)
        {
            // Reading CameraDevices here fills the list if it has not been read yet. The index
            // must be between 0 and the list count minus 1.
            if (index < 0 || index >= CameraDevices.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            CloseDevice();
            _device = new VideoCaptureDevice(CameraDevices[index].MonikerString);
            _sourcePlayer.VideoSource = _device;
            // Visibility is taken from IsDisplay only when a camera is opened. Changing IsDisplay
            // later has no effect until the next SetCameraDevice.
            _sourcePlayer.Visible = IsDisplay;
            _sourcePlayer.Start();
        }

        /// <summary>
        /// 抓拍当前画面保存到 filePath 目录, 文件名为 fileName (为空时用时间) + .jpg; 没有画面时返回 null
        /// </summary>
        public static string CaptureImage(string filePath, string fileName)
        {
            Bitmap bitmap = _sourcePlayer.GetCurrentVideoFrame();
            if (bitmap == null)
            {
                return null;
            }
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            if (string.IsNullOrWhiteSpace(fileName))
            {
                // The default name is the local time to the millisecond, a 17-digit name, so
                // captures taken in quick succession get different names.
                fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            }
            string fullPath = Path.Combine(filePath, fileName + ".jpg");
            // The frame bitmap is disposed once it is saved, and only the path is returned to the
            // caller.
            using (bitmap)
            {
                bitmap.Save(fullPath, ImageFormat.Jpeg);
            }
            return fullPath;
        }

        /// <summary>
        /// 关闭摄像头
        /// </summary>
        public static void CloseDevice()
        {
            // Does nothing when no camera is open, so it can be called at any time, including
            // before the first SetCameraDevice.
            if (_device != null)
            {
                _sourcePlayer.Stop();
                _sourcePlayer.VideoSource = null;
                _device = null;
            }
        }
    }
}
