// Stand-in for ffmpeg.exe, the video converter that LedshowYQ starts beside itself and from lib\ (forced
// transcoding at a send, the GIF previews of video tiles, the size of a video). Mono starts this managed
// program for that path; it hands its arguments on to the system's ffmpeg (Debian's, found on the PATH) by
// replacing itself with it, so the caller reads ffmpeg's own output and exit code. The paths it is handed are
// Windows ones: as ffmpeg.exe does on Windows, it takes '\' as the separator and drops the spaces that end a
// name (the program quotes its input path with a space before the closing quote).
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace FfmpegStandIn
{
    static class Program
    {
        [DllImport("libc", SetLastError = true)]
        static extern int execvp(string file, string[] argv);

        static int Main(string[] args)
        {
            execvp("ffmpeg", new[] { "ffmpeg" }.Concat(args.Select(arg => arg.Replace('\\', '/').TrimEnd(' '))).Concat(new string[] { null }).ToArray());
            Console.Error.WriteLine("ffmpeg: not found (install Debian's ffmpeg), error " + Marshal.GetLastWin32Error());
            return 127;
        }
    }
}
