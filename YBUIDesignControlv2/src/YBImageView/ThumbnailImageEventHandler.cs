/*
 * Callback signature for handlers that receive a sender and ThumbnailImageEventArgs.
 */
namespace YBUIDesignControl_v2.YBImageView
{
    public delegate void ThumbnailImageEventHandler(object sender,ThumbnailImageEventArgs e);
}
