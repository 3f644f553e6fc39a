using System;
using System.Drawing;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 动画图片: plays the frames of an animated image (GIF) and tells its owner of each new frame.
    /// </summary>
    public class AnimateImage
    {
        private readonly Image image;
        private bool playing;

        public event EventHandler<EventArgs> OnFrameChanged;

        public AnimateImage(Image img)
        {
            image = img;
        }

        public Image Image
        {
            get { return image; }
        }

        public void Play()
        {
            if (!playing && ImageAnimator.CanAnimate(image))
            {
                ImageAnimator.Animate(image, FrameChanged);
                playing = true;
            }
        }

        private void FrameChanged(object sender, EventArgs e)
        {
            lock (image)
            {
                ImageAnimator.UpdateFrames(image);
            }
            OnFrameChanged?.Invoke(this, e);
        }
    }
}
