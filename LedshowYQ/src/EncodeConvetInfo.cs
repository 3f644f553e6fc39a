/*
 * Plain managed bundle of media conversion settings: an application path, source and destination
 * names, a title, then video, audio and max-rate options.
 */
namespace LedshowYQ
{
    public struct EncodeConvetInfo
     {
        public string apppath;

        public string  srcname;
        public string  dstname;

        public string title;

        public  int  Video_copy;

         public int  Video_w;

         public int  Video_h;

         public int  Video_codec;

         public int  Video_bitrate;

         public int  Video_FPS;

         public int  Video_Size;

         public int  Video_AspectRatio;

         public int  Video_Strecth;

         public int  Video_Container;

         /// <summary>
         /// ChangeBitrate and ChangeVideoSize are the only bool fields; every other option in this
         /// struct is held as an int.
         /// </summary>
         public bool  ChangeBitrate;

         public bool ChangeVideoSize;

		 public int  Audio_copy;

		 public int  Audio_codec;

		 public int  Audio_bitrate;

		 public int  Audio_Channels;

		 public int  Audio_SampleRate;

         public int Video_Maxrate;

         public int Video_Maxrate_buffsize;

         public int Video_Maxrate_bitrate;

        
    }
}
