using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using static Tabbles_decl;

namespace BelmeVan
{
    /// <summary>
    /// What a disk id (the volume serial number in decimal) says about its disk.
    /// </summary>
    public static class DiskId
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool GetVolumeInformation(string root, StringBuilder name, int nameSize, out uint serial, out uint maxLen, out uint flags, StringBuilder fs, int fsSize);

        /// <summary>
        /// The serial as Windows shows it (e.g. "1A2B-3C4D") and the size of the disk when it is
        /// mounted now (0 when it is not).
        /// </summary>
        public static resultGetVolumeInfoOfDiskId getVolumeInfoOfDiskId(string diskId)
        {
            if (!uint.TryParse(diskId, NumberStyles.None, CultureInfo.InvariantCulture, out uint serial))
                return resultGetVolumeInfoOfDiskId.NewRgviFail("disk id is not a volume serial: " + diskId);
            ulong size = 0;
            foreach (var d in DriveInfo.GetDrives())
                if (d.IsReady && GetVolumeInformation(d.RootDirectory.FullName, null, 0, out uint s, out _, out _, null, 0) && s == serial)
                {
                    size = (ulong)d.TotalSize;
                    break;
                }
            return resultGetVolumeInfoOfDiskId.NewRgviOk(new volumeInfo((serial >> 16).ToString("X4") + "-" + (serial & 0xFFFF).ToString("X4"), size));
        }
    }
}
