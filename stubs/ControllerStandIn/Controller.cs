// Stand-in for a first-generation LED controller (a device that cannot be had here), for the program to
// find and command over loopback through the LedNetServerLib stand-in (stubs/native/controller_link.h).
// It answers a search (a 16-byte PackHead datagram on its search port) with its record in the BroadCast
// layout, and a command (PackHead, 2-byte length, the command line "Name hand=.. key=value ...") on its TCP
// command port or its search port with a packed return_type, a 2-byte length and what a query reads back
// (its disk list, a disk's sizes, a property such as the working path "work_path_at" or the MAC address, the
// screen's state, its ping record, the firmware versions, the Wi-Fi networks it sees), laid out as the library hands it to the
// program. It keeps what the commands set (name, bar code, brightness, clock, screen size, screen on/off, volume, network
// address, IP mode, MAC address, properties, the Wi-Fi network joined) and reports it in later searches and
// queries; what nobody set reads as a neutral, unconfigured controller with one disk, its screen on, and no
// Wi-Fi networks but those in WifiNetworks. A login whose PackHead names another controller type
// is refused with r_error 0x11, as a controller of another model refuses it (a negative type, 0xFFFE,
// addresses any model). Started as a program ("<address> [device type] [Wi-Fi network ...]"), it runs at
// the address given until it is stopped, with an id made from the address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ControllerStandIn
{
    public sealed class Controller : IDisposable
    {
        public const int RecordSize = 590;
        private const short DeviceTypeNoMatch = 0x11;

        private readonly UdpClient search;
        private readonly TcpListener commands;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly object sync = new object();
        private uint timerId;
        private volatile bool stopped;

        public byte[] Pid = new byte[16];
        public ushort ControllerType;
        public ushort ScreenWidth;
        public ushort ScreenHeight;
        public string Name = "";
        public string Barcode = "";
        public IPAddress Ip;
        public IPAddress Mask = IPAddress.Any;
        public IPAddress Gateway = IPAddress.Any;
        public byte IpMode;
        public string[] Disks = { "emmc" };
        public uint DiskSizeKB = 1048576;
        public readonly Dictionary<string, string> Properties = new Dictionary<string, string> { { "work_path_at", "emmc" } };
        public string Brightness = "";
        public DateTime? Clock;
        public byte ScreenOn = 1;
        public byte Volume;
        public string FirmwareVersion = "1.0.0", AppVersion = "1.0.0", XSerVersion = "1.0.0";
        public readonly List<string> WifiNetworks = new List<string>();
        public string WifiSsid = "", WifiPsk = "";
        private DateTime clockSetAt;

        /// <summary>The command lines received, in order.</summary>
        public readonly List<string> Received = new List<string>();

        public static void Main(string[] args)
        {
            using (Controller controller = new Controller(IPAddress.Parse(args[0])))
            {
                // its own id, the same at every start at this address, and a screen nobody sized (256x128, as the
                // second-generation stand-in reads back); the model (device type) and the Wi-Fi networks it sees
                // are the arguments after the address
                controller.Pid = System.Security.Cryptography.MD5.Create().ComputeHash(controller.Ip.GetAddressBytes());
                controller.ScreenWidth = 256;
                controller.ScreenHeight = 128;
                controller.ControllerType = args.Length > 1 ? ushort.Parse(args[1]) : (ushort)0;
                controller.WifiNetworks.AddRange(args.Skip(2));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public Controller(IPAddress address, int searchPort = 5007, int commandPort = 5005)
        {
            Ip = address;
            search = new UdpClient(new IPEndPoint(address, searchPort));
            commands = new TcpListener(address, commandPort);
            commands.Start();
            new Thread(Search) { IsBackground = true }.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            stopped = true;
            search.Close();
            commands.Stop();
            lock (sync)
            {
                clients.ForEach(c => c.Close());
            }
        }

        private void Search()
        {
            while (!stopped)
            {
                try
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet = search.Receive(ref from);
                    byte[] reply = packet.Length == 16 ? Record() : packet.Length > 18 ? Answer(packet) : null;
                    if (reply != null) search.Send(reply, reply.Length, from);
                }
                catch (Exception) when (stopped)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        private void Accept()
        {
            while (!stopped)
            {
                try
                {
                    TcpClient client = commands.AcceptTcpClient();
                    lock (sync)
                    {
                        clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
                catch (Exception) when (stopped)
                {
                }
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (BinaryReader reader = new BinaryReader(client.GetStream()))
                {
                    while (!stopped)
                    {
                        byte[] head = reader.ReadBytes(18);
                        if (head.Length < 18) return;
                        byte[] text = reader.ReadBytes(BitConverter.ToUInt16(head, 16));
                        byte[] reply = Answer(head.Concat(text).ToArray());
                        client.GetStream().Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>Carries out one command frame and gives back its return_type (r_status, r_error, r_cmd_pcs_stat, r_timerid), the length of what it reads back and that.</summary>
        private byte[] Answer(byte[] frame)
        {
            short deviceType = BitConverter.ToInt16(frame, 6);
            string line = Encoding.UTF8.GetString(frame, 18, frame.Length - 18);
            string command = line.Split(' ')[0];
            Dictionary<string, string> args = Regex.Matches(line, @"(\w+)=(.*?)(?= \w+=|$)").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            short error = 0;
            lock (sync)
            {
                Received.Add(line);
                if (command == "UserLogin" && deviceType > 0 && ControllerType != 0 && deviceType != ControllerType)
                {
                    error = DeviceTypeNoMatch;
                }
                else
                {
                    Keep(command, args);
                }
                byte[] data = error == 0 ? Data(command, args) : new byte[0];
                byte[] reply = new byte[11 + data.Length];
                BitConverter.GetBytes((short)(error == 0 ? 0 : 1)).CopyTo(reply, 0);
                BitConverter.GetBytes(error).CopyTo(reply, 2);
                BitConverter.GetBytes(++timerId).CopyTo(reply, 5);
                BitConverter.GetBytes((ushort)data.Length).CopyTo(reply, 9);
                data.CopyTo(reply, 11);
                return reply;
            }
        }

        private void Keep(string command, Dictionary<string, string> args)
        {
            string value;
            if (command == "Conf_SystemClockCorrect" && args.TryGetValue("time", out value))
            {
                Clock = DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                clockSetAt = DateTime.Now;
            }
            else if (command == "Conf_AdjustBrightness" && args.TryGetValue("brightness", out value))
            {
                Brightness = value;
            }
            else if (command == "Conf_ForceSwitchScreen" && args.TryGetValue("status", out value))
            {
                ScreenOn = byte.Parse(value);
            }
            else if (command == "Conf_SetBootPara" && args.TryGetValue("screen", out value))
            {
                ScreenWidth = ushort.Parse(value.Split('x')[0]);
                ScreenHeight = ushort.Parse(value.Split('x')[1]);
            }
            else if (command == "Conf_SetVolume" && args.TryGetValue("volume", out value))
            {
                Volume = byte.Parse(value);
            }
            else if (command == "Network_SetMacAddress" && args.TryGetValue("mac", out value))
            {
                Properties["MAC"] = value;
            }
            else if (command == "Wifi_ConnectNetwork" && args.TryGetValue("ssid", out value))
            {
                WifiSsid = value;
                WifiPsk = args["psk"];
            }
            else if (command == "Conf_SetCardName" && args.TryGetValue("name", out value))
            {
                Name = value;
            }
            else if (command == "Conf_SetProperty" && args.TryGetValue("name", out value))
            {
                Properties[value] = args["value"];
                Name = value == "ControllerName" ? args["value"] : Name;
            }
            else if (command == "Conf_SetBarcode" && args.TryGetValue("barcode", out value))
            {
                Barcode = value;
            }
            else if (command == "Network_SetIp" && args.TryGetValue("ip", out value))
            {
                Ip = IPAddress.Parse(value);
                Mask = IPAddress.Parse(args["mask"]);
                Gateway = IPAddress.Parse(args["gateway"]);
            }
            else if (command == "Network_SetIpMode" && args.TryGetValue("mode", out value))
            {
                IpMode = byte.Parse(value);
            }
        }

        /// <summary>What a query reads back: the disk list (six 10-byte names), a disk's sizes in KB (total, used,
        /// free, used percent, 20-byte path, 50-byte file system) or a property (type 0, the text); else nothing.</summary>
        private byte[] Data(string command, Dictionary<string, string> args)
        {
            string value;
            if (command == "RMQueryDiskList")
            {
                return Disks.Take(6).SelectMany(disk => Fixed(Encoding.ASCII.GetBytes(disk), 10)).ToArray();
            }
            if (command == "RMQueryDiskInfo" && args.TryGetValue("disk", out value) && Disks.Contains(value))
            {
                return BitConverter.GetBytes(DiskSizeKB).Concat(BitConverter.GetBytes(0u)).Concat(BitConverter.GetBytes(DiskSizeKB))
                    .Concat(new byte[1]).Concat(Fixed(Encoding.ASCII.GetBytes("/" + value), 20)).Concat(Fixed(Encoding.ASCII.GetBytes("ext4"), 50)).ToArray();
            }
            if (command == "Conf_QueryProperty" && args.TryGetValue("name", out value))
            {
                return new byte[1].Concat(Encoding.UTF8.GetBytes(Properties.TryGetValue(value, out value) ? value : "")).ToArray();
            }
            if (command == "Conf_QueryScreenParameter")
            {
                return Status();
            }
            if (command == "App_QueryCurrInfo")
            {
                return new byte[128].Concat(Fixed(Encoding.ASCII.GetBytes(FirmwareVersion), 8)).Concat(new byte[20]).Concat(new byte[] { 2, 0 })
                    .Concat(Fixed(Encoding.ASCII.GetBytes(XSerVersion), 8)).Concat(new byte[] { 1 }).Concat(Fixed(Encoding.ASCII.GetBytes(AppVersion), 8)).ToArray();
            }
            if (command == "Conf_Ping")
            {
                return Ping();
            }
            if (command == "Wifi_GetScanResults")
            {
                return WifiNetworks.SelectMany(ssid => BitConverter.GetBytes(ssid == WifiSsid ? 1 : 0).Concat(new byte[4])
                    .Concat(Fixed(Encoding.UTF8.GetBytes(ssid), 32)).Concat(new byte[16])).ToArray();
            }
            return new byte[0];
        }

        /// <summary>The screen's state as Conf_QueryScreenParameter reads it (the ScreenParameter layout up to the controller
        /// type): on/off, brightness mode and level, the clock (running on from the time set, else this machine's), the
        /// screen size, volume, id, bar code and name; locks, sensors and the rest read as nothing set.</summary>
        private byte[] Status()
        {
            string[] light = Brightness.Split(',');
            DateTime now = Clock.HasValue ? Clock.Value + (DateTime.Now - clockSetAt) : DateTime.Now;
            MemoryStream status = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(status);
            writer.Write(ScreenOn);
            writer.Write(light.Length == 3 ? byte.Parse(light[0]) : (byte)0);
            writer.Write(light.Length == 3 ? byte.Parse(light[1]) : (byte)0);
            writer.Write(new byte[256 + 3]);
            writer.Write((ushort)now.Year);
            writer.Write(new[] { (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second, (byte)now.DayOfWeek });
            writer.Write(new byte[8]);
            writer.Write(ScreenWidth);
            writer.Write(ScreenHeight);
            writer.Write(new byte[4]);
            writer.Write(Volume);
            writer.Write(Fixed(Pid, 16));
            writer.Write(Fixed(Encoding.ASCII.GetBytes(Barcode), 16));
            writer.Write(Fixed(Encoding.UTF8.GetBytes(Name), 128));
            writer.Write(ControllerType);
            return status.ToArray();
        }

        /// <summary>The ping answer, one 64-byte record (the LedNetPingInfo layout, packed): its address as text, the
        /// controller type, firmware version, its screen set (the size it has), brightness level and on/off state; the rest
        /// reads as nothing set.</summary>
        private byte[] Ping()
        {
            string[] light = Brightness.Split(',');
            MemoryStream ping = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ping);
            writer.Write(Fixed(Encoding.ASCII.GetBytes(Ip.ToString()), 16));
            writer.Write(ControllerType);
            writer.Write(Fixed(Encoding.ASCII.GetBytes(FirmwareVersion), 8));
            writer.Write((byte)1);
            writer.Write(new byte[3]);
            writer.Write(ScreenWidth);
            writer.Write(ScreenHeight);
            writer.Write((byte)0);
            writer.Write(light.Length == 3 ? byte.Parse(light[1]) : (byte)0);
            writer.Write(ScreenOn);
            writer.Write(new byte[64 - (int)ping.Length]);
            return ping.ToArray();
        }

        /// <summary>The search answer: the BroadCast record (packed, little-endian) of this controller.</summary>
        private byte[] Record()
        {
            lock (sync)
            {
                MemoryStream record = new MemoryStream(RecordSize);
                BinaryWriter writer = new BinaryWriter(record);
                writer.Write(Ip.GetAddressBytes());
                writer.Write(Mask.GetAddressBytes());
                writer.Write(Gateway.GetAddressBytes());
                writer.Write(new byte[6]);
                writer.Write(Fixed(Pid, 16));
                writer.Write(IpMode);
                writer.Write((byte)0);
                writer.Write(ControllerType);
                writer.Write(Fixed(Encoding.ASCII.GetBytes(Barcode), 16));
                writer.Write(ScreenWidth);
                writer.Write(ScreenHeight);
                writer.Write(Fixed(Encoding.Default.GetBytes(Name), 128));
                writer.Write(new byte[RecordSize - (int)record.Length]);
                return record.ToArray();
            }
        }

        private static byte[] Fixed(byte[] bytes, int size)
        {
            byte[] field = new byte[size];
            Array.Copy(bytes, field, Math.Min(size, bytes.Length));
            return field;
        }
    }
}
