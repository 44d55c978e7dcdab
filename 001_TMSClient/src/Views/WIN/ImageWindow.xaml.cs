/*
 * Image viewer window whose Source property reads and writes the image element's Source directly,
 * holding no copy of its own.
 */
using System.Windows;
using System.Windows.Media;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// 图片查看: 原尺寸显示 Source
    /// </summary>
    public partial class ImageWindow : Window
    {
        public ImageWindow()
        {
            InitializeComponent();
        }

        public ImageSource Source
        {
            get { return image.Source; }
            set { image.Source = value; }
        }
    }
}
