/*
 * A thumbnail tile pairing an image viewer with a centred name label and reporting clicks through
 * one event.
 */
using System;
using System.Windows.Forms;

namespace YBUIDesignControl_v2.YBImageView
{
    public class ThumbnailControllerEventArgs : EventArgs
    {
        public string ImageFilename;

        public ThumbnailControllerEventArgs(string imageFilename)
        {
            ImageFilename = imageFilename;
        }
    }

    public partial class ImageNameViewer : UserControl
    {
        //声明使用点击触发的委托类型
        public delegate void MouseClickedImageViewerHandler(object sender); 
        //声明事件
        public event MouseClickedImageViewerHandler MouseClickedImageViewer; 

        public ImageNameViewer()
        {
            InitializeComponent();
        }
        private void ImageNameViewer_Load(object sender, EventArgs e)
        {
            // Applies a name set before loading and centres the label.
            lbl_name.Text = _name;
            Reset_Label_Location();
           
        }

        private void ImageNameViewer_MouseClick(object sender, MouseEventArgs e)
        {
            // This handler is wired to the label, viewer and tile, so any click reports the tile
            // as sender.
            if (MouseClickedImageViewer != null)
            {
                MouseClickedImageViewer(this);
            }
        }

    }
}
