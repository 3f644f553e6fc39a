using System;

namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// A firmware update for a send: the firmware and its md5 file, where they go on the
    /// controller, and the release header read from the firmware.
    /// </summary>
    [Serializable]
    public class UpdateAppInfo
    {
        public string Aimpath { get; set; }

        public string FirmwareFile { get; set; }

        public string FirmwareMd5file { get; set; }

        public GobalData.YB_Firmware_Rel_Header FirmwareRelHeadedr { get; set; }
    }
}
