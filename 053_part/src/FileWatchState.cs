using System;
using System.IO;
using System.Reflection;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// The licence: the USB key whose licence passed, the functions unlocked, and the files the
    /// main timer watches in the program's folder.
    /// </summary>
    internal static class FileWatchState
    {
        internal static class License
        {
            // Folder of the key's licence files, the key's device and its ID, as GetID lists them.
            public static string PathFile = string.Empty;
            public static string Type = string.Empty;
            public static string Key = string.Empty;
        }

        internal static class Unlock
        {
            public static bool TestRs232;
            public static bool TestCanBus;
            public static bool TestSectionManager;
        }

        internal static class Paths
        {
            public static string BaseFolder = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + Path.DirectorySeparatorChar;
        }

        internal static class Modules
        {
            public static bool PilotEnabled;
        }

        // Checks in a row each watched file has been missing.
        public static int MissingCountMain;
        public static int MissingCountSections;
        public static int MissingCountFlow;
        public static int MissingCountPilot;

        /// <summary>
        /// True when a removable medium plugged in holds a licence file with its own ID; that
        /// medium becomes the licence.
        /// </summary>
        public static bool CheckConnectToDriverAuth()
        {
            _GetID.GetID.GetListDsks();
            foreach (_GetID.ItemLic item in _GetID.GetID.ListItemLic)
            {
                if (_GetID.GetID.CheckIDValided(item.Dsk))
                {
                    License.PathFile = item.PathFile;
                    License.Type = item.Dsk;
                    License.Key = item.Key;
                    return true;
                }
            }
            return false;
        }

        // The functions unlocked: the file the main timer watches for each.
        public static bool CheckFunctionsUnlockRs232()
        {
            return File.Exists(Paths.BaseFolder + "JEIOFFMND.dll");
        }

        public static bool CheckFunctionCanBus()
        {
            return File.Exists(Paths.BaseFolder + "FEFUISBNDD.dll");
        }

        public static bool CheckFunctionSectManager()
        {
            return File.Exists(Paths.BaseFolder + "DCVPRTNDIZ.dll");
        }
    }
}
