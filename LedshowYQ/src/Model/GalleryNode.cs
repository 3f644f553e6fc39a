using System;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A picture of the controller's gallery: the local file and the name it has on the controller.
    /// </summary>
    [Serializable]
    public class GalleryNode
    {
        public string PicPath { get; set; }

        public string AliasName { get; set; }
    }
}
