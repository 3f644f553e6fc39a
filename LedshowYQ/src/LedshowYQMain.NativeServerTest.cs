/*
 * Starts a native server on a local port, then polls it every five seconds for a list of cards
 * packed as BroadCast2 structs. Each struct is copied out of one shared buffer, its pid and
 * barcode are decoded from UTF-16, and the pid is mapped to a port. When a card's barcode equals
 * one fixed value, the loop reads version strings, takes a screen capture through get_capture,
 * reads the versions again and returns. get_capture logs in, asks the card for a capture, copies
 * and downloads the image, then logs out and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowCommand;
using LeshowSecondCommand;
using log4net;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form,IMessageFilter
    {

        public static void StartServer()
        {
            // The loopback address is passed to the native calls as ASCII bytes, not as a string.
            byte[] ip = System.Text.Encoding.ASCII.GetBytes("127.0.0.1");

            // Defaults to 7111 when port.txt is missing, unparsable or below 1024: a file holding
            // 80 parses but falls back to 7111, while 8080 is kept.
            UInt16 port = 7111;
            //获取端口   
            string port_filename = "port.txt";
            if (System.IO.File.Exists(port_filename) == true)//存在
            {
                // TryParse sets port to 0 when it fails, so the default has to be assigned again.
                if (ushort.TryParse(System.IO.File.ReadAllText(port_filename, System.Text.Encoding.UTF8), out port) == false)
                {
                    port = 7111;
                }
            }
            if (port < 1024)
            {
                port = 7111;
            }


            // The native server must be running on this port before card lists are polled.
            IntPtr intPtr = NetCommSecondGeneration.Start_Native_Server(port);

            var array_list = new System.Collections.Generic.List<BroadCast2>();


            // Pass counter, advanced after each Get_CardList call.
            int cnt = 1;
            // Collects distinct version strings across all passes; Contains keeps duplicates out.
            List<string> brushes = new List<string>();

            while (true)
            {

                // A 2 MiB buffer is allocated on every pass; Get_CardList fills it with data_count
                // structs laid end to end.
                byte[] buf = new byte[1024 * 2048];
                // Passed by ref, so the native call overwrites it with the number of cards found.
                int data_count = 1;

                try
                {
                    array_list.Clear();
                    Console.WriteLine("开始获取-->Get_CardList->这是第 {cnt} 次循环");
                    NetCommSecondGeneration.Get_CardList(buf, ref data_count);
                    cnt++;
                    if (data_count > 0)
                    {
                        Console.WriteLine("获取到data_count-->{data_count}");
                        for (int i = 0; i < data_count; i++)
                        {

                            // Each struct is copied from offset i times its size into unmanaged
                            // memory and then marshalled. For example, if the size were 200 bytes,
                            // the third card would start at byte 400.
                            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));
                            Marshal.Copy(buf, Marshal.SizeOf(typeof(BroadCast2)) * i, buffer, Marshal.SizeOf(typeof(BroadCast2)));
                            var e = (BroadCast2)Marshal.PtrToStructure(buffer, typeof(BroadCast2));

                            array_list.Add(e);

                            // Freed right after PtrToStructure, because the managed value no
                            // longer refers to this memory.
                            Marshal.FreeHGlobal(buffer);
                            string p_id_temp = Encoding.Unicode.GetString(e.pid);

                            // Keeps the text before the first NUL and strips two fixed leftover
                            // sequences before the pid is looked up.
                            string aa = p_id_temp.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");

                            // This port, not the server port, is used for all later calls to this
                            // card.
                            int port_temp = NetCommSecondGeneration.Get_Port_Pid(aa);

                            string str = "guest";
                            string pwd = "guest";



                            string _28_68 = Encoding.Unicode.GetString(e.barcode);
                            string J0Y150016 = _28_68.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");


                            // Only the card with this barcode gets version reads and a capture;
                            // every other card is only added to array_list.
                            if (J0Y150016 == "C0Y1M00201108001")
                            {
                                e.port = port_temp;

                                // Output buffers of 64, 64 and 60 bytes that the native call fills
                                // with text.
                                byte[] firmware_version = new byte[64];
                                byte[] app_version = new byte[64];
                                byte[] fpga_version = new byte[60];

                                var result = NetCommSecondGeneration.get_firmware_version(ip, (ushort)port_temp, str, pwd,
                                    firmware_version, app_version, fpga_version);

                                if (result == 0)
                                {
                                    // Decoded with Encoding.Default; any unused trailing zero
                                    // bytes stay in the strings.
                                    var firmware_version_ex = System.Text.Encoding.Default.GetString(firmware_version);
                                    var app_version_ex = System.Text.Encoding.Default.GetString(app_version);
                                    var fpga_version_ex = System.Text.Encoding.Default.GetString(fpga_version);

                                    string brush = $"{{firmwareversion_ex}}   {{app_version_ex}}   {{fpga_version_ex}}";

                                    if (!brushes.Contains(brush))
                                    {
                                        brushes.Add(brush);
                                    }

                                Console.WriteLine($"firmwareversion:{firmware_version_ex}");
                                    Console.WriteLine($"  app_version:{app_version_ex}");
                                    Console.WriteLine($"  fpga_version:{fpga_version_ex}");
                                }

                                Console.WriteLine($"下面是截图，");
                                // The capture size comes from the screen width and height reported
                                // in the card's struct.
                                get_capture(ip, (ushort)port_temp, str, pwd, e.screen_w, e.screen_h);


                                result = NetCommSecondGeneration.get_firmware_version(ip, (ushort)port_temp, str, pwd,
                                    firmware_version, app_version, fpga_version);

                                if (result == 0)
                                {
                                    var firmware_version_ex = System.Text.Encoding.Default.GetString(firmware_version);
                                    var app_version_ex = System.Text.Encoding.Default.GetString(app_version);
                                    var fpga_version_ex = System.Text.Encoding.Default.GetString(fpga_version);

                                    string brush = $"{{firmwareversion_ex}}   {{app_version_ex}}   {{fpga_version_ex}}";

                                    if (!brushes.Contains(brush))
                                    {
                                        brushes.Add(brush);
                                    }

                                    Console.WriteLine($"firmwareversion:{firmware_version_ex}");
                                    Console.WriteLine($"  app_version:{app_version_ex}");
                                    Console.WriteLine($"  fpga_version:{fpga_version_ex}");
                                }
                                Console.WriteLine($"截图end");
                                // Returning here ends StartServer after the first matching card,
                                // so polling stops.
                                return;
                            }
                        }
                    }
                    Console.WriteLine("即将进入下一次循环");
                }
                catch(Exception e)
                {
                    Console.WriteLine($"error---------->{e.ToString()}");
                    // Any exception is logged and ends the polling loop, which also ends the
                    // method.
                    break;
                }
                Thread.Sleep(5 * 1000);
            }
        }

        /// <summary>
        /// Runs a capture on one card through a login handle and writes the image to the local file
        /// abc.bmp.
        /// </summary>
        static public void get_capture(byte[] ip , ushort port, string user, string pwd, int w, int h)
        {
            Console.WriteLine("Program.port-->{Program.port}-->{Program.str}");
            Console.WriteLine("Program.width-->{Program.width}-->{Program.height}");

            // This handle is shared by the capture, copy and download calls until net_logout.
            IntPtr dwhandPtr = NetCommSecondGeneration.net_login(ip, port, user, pwd, 0);
            Console.WriteLine("get_capture->dwhandPtr->{(int)dwhandPtr}");
            int capTime = 0;
            int cptiximesec = 0;

            byte[] waitsendpath = new byte[128];


            // Fills waitsendpath with a UTF-16 path of up to 64 characters and cptiximesec with a
            // wait time in seconds.
            int intResult = NetCommSecondGeneration.get_screen_capture_dwhand1(dwhandPtr, "abc.bmp", w, h, ref capTime, ref cptiximesec, waitsendpath);//联网存储

            Console.WriteLine("intResult--->{intResult}->");
            if (intResult != 0)
            {
                // A failed capture is only logged; the copy and download steps still run.
                Console.Write("intResult出错--->err:{Errer.GetError(intResult)}");
            }


            string xccc = Encoding.Unicode.GetString(waitsendpath);

            string srcPath;
            srcPath = xccc.Split('\0')[0];

            Console.WriteLine("srcPath--->{srcPath}");

            string dstPath = "share/abc.bmp";
            // A failed copy is retried at once until cptiximesec seconds have passed; if that
            // value is zero or less, the loop never runs and nothing is downloaded.
            var end = DateTime.Now.AddSeconds(cptiximesec);
            while (end > DateTime.Now)
            {
                intResult = NetCommSecondGeneration.copy_file_dwhand1(dwhandPtr, srcPath, dstPath);//联网存储

                if (intResult == 0)
                {
                    // Runs only after a successful copy, and the loop stops whether or not the
                    // download succeeds.
                    intResult = NetCommSecondGeneration.download_file_dwhand(dwhandPtr, dstPath, "abc.bmp");//联网存储
                    if (intResult == 0)
                    {
                        Console.WriteLine($"截取成功！");
                    }
                    else
                    {
                        Console.WriteLine("截取失败--->{intResult}->err:{Errer.GetError(intResult)}");
                    }
                    break;
                }
            }

            NetCommSecondGeneration.net_logout(dwhandPtr);

            // Removes the copied file with the address and credentials, not the handle, so it
            // still works after logout.
            intResult = NetCommSecondGeneration.delete_file(ip,port,user,pwd, dstPath);//删除截图

        }

        /// <summary>
        /// Releases designer components before the base form frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
