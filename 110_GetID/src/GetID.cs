using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace _GetID
{
    /// <summary>
    /// One removable medium: its device (Dsk), its ID as read when listed (Key) and the folder it
    /// is mounted on, where its licence files are (PathFile).
    /// </summary>
    public class ItemLic
    {
        public string Dsk = string.Empty;
        public string Key = string.Empty;
        public string PathFile = string.Empty;
    }

    /// <summary>
    /// The removable media (USB keys, memory cards) mounted on this machine and their IDs, as
    /// Linux shows them: the mounts in /proc/mounts whose block device is removable or on USB, and
    /// the card ID (cid) or serial number sysfs gives for that device.
    /// </summary>
    public static class GetID
    {
        public static List<ItemLic> ListItemLic = new List<ItemLic>();

        [DllImport("libc")]
        static extern IntPtr realpath(string path, IntPtr resolved);

        [DllImport("libc")]
        static extern void free(IntPtr ptr);

        /// <summary>
        /// Lists again the removable media mounted now.
        /// </summary>
        public static void GetListDsks()
        {
            List<ItemLic> list = new List<ItemLic>();
            if (File.Exists("/proc/mounts"))
            {
                foreach (string line in File.ReadAllLines("/proc/mounts"))
                {
                    string[] fields = line.Split(' ');
                    if (fields.Length < 2 || !fields[0].StartsWith("/dev/") || list.Exists(i => i.Dsk == fields[0]))
                        continue;
                    string disk = DiskFolder(fields[0]);
                    if (disk == null || !(ReadSys(disk + "/removable") == "1" || disk.Contains("/usb")))
                        continue;
                    ItemLic item = new ItemLic();
                    item.Dsk = fields[0];
                    item.Key = GetStringCardID(fields[0]);
                    // Spaces and tabs in mount folders come as octal escapes.
                    item.PathFile = Regex.Replace(fields[1], @"\\([0-7]{3})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString());
                    list.Add(item);
                }
            }
            ListItemLic = list;
        }

        /// <summary>
        /// The ID of the medium on the device drive: the card ID of a memory card, else the serial
        /// number of the device or of the USB device it hangs on, in capitals; empty when there
        /// is none.
        /// </summary>
        public static string GetStringCardID(string drive)
        {
            string folder = DiskFolder(drive);
            for (; folder != null && folder.StartsWith("/sys/devices/"); folder = Path.GetDirectoryName(folder))
            {
                string id = ReadSys(folder + "/cid");
                if (id.Length == 0)
                    id = ReadSys(folder + "/serial");
                if (id.Length > 0)
                    return id.ToUpperInvariant();
                // Not past the USB device: its hub's serial is not the medium's.
                if (File.Exists(folder + "/idVendor"))
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Whether the medium on the device drive holds a valid licence. How a licence code is
        /// derived from the medium's ID is not in the repository, so no file can be told valid
        /// here: every medium is refused.
        /// </summary>
        public static bool CheckIDValided(string drive)
        {
            return false;
        }

        // The sysfs folder of the whole disk the device node is on (the parent of a partition);
        // null when sysfs does not know it.
        static string DiskFolder(string drive)
        {
            if (string.IsNullOrEmpty(drive) || !Directory.Exists("/sys/class/block/" + Path.GetFileName(drive)))
                return null;
            IntPtr p = realpath("/sys/class/block/" + Path.GetFileName(drive), IntPtr.Zero);
            if (p == IntPtr.Zero)
                return null;
            string folder = Marshal.PtrToStringAnsi(p);
            free(p);
            if (File.Exists(folder + "/partition"))
                folder = Path.GetDirectoryName(folder);
            return folder;
        }

        static string ReadSys(string file)
        {
            try
            {
                return File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }
    }
}
