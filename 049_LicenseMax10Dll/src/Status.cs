/*
 * Keeps a static snapshot of storage state that Update rebuilds from the registry and the file
 * system, and that TimerScan_Tick reads right after calling Update. The SD card and the pendrive
 * each get a folder name and an Active flag, and the SD card also gets one presence flag per
 * licence file. Because the values are static, every form instance shares them.
 */
using Microsoft.Win32;
using _RegistryHelper;
using _CargarNum;
using _CargarNumHexa;
using _GetID;

namespace _LicenseMax10Dll
{
    public partial class LicenseMax
    {
        public static class Status
        {
            public static class SDCard
            {
                public static bool Active = false;
                public static string Name = string.Empty;
                public static class IsThereLicense
                {
                    public static bool Mapeador;
                    public static bool Seed;
                    public static bool VariableStd;
                    public static bool Sections;
                    public static bool ControlFlow;
                    public static bool Piloto;
                }
            }

            public static class Pendrive
            {
                public static bool Active = false;
                public static string Name = string.Empty;
            }

            /// <summary>
            /// Every value is reset first, so a card removed since the last call leaves Active and
            /// the flags false rather than keeping the old result.
            /// </summary>
            public static void Update()
            {

                // Tarjeta de memoria Cabina
                Status.SDCard.Active = false;
                // Active becomes true only when the Name read from the registry is an existing
                // directory.
                Status.SDCard.Name = RegistryHelper.GetInfoOfKey(Registry.LocalMachine, "Drivers\\BuiltIn\\SD_Memory\\SD_Memory\\Active", "Name");
                if (System.IO.Directory.Exists(LicenseMax.Status.SDCard.Name))
                {
                    LicenseMax.Status.SDCard.Active = true;
                }

                LicenseMax.Status.SDCard.IsThereLicense.Mapeador = false;
                LicenseMax.Status.SDCard.IsThereLicense.Seed = false;
                LicenseMax.Status.SDCard.IsThereLicense.VariableStd = false;
                LicenseMax.Status.SDCard.IsThereLicense.Sections = false;
                LicenseMax.Status.SDCard.IsThereLicense.ControlFlow = false;
                LicenseMax.Status.SDCard.IsThereLicense.Piloto = false;

                // Flags are checked only for an active card; each one is true when its .etk file
                // exists in the card folder.
                if(LicenseMax.Status.SDCard.Active)
                {
                LicenseMax.Status.SDCard.IsThereLicense.Mapeador = System.IO.File.Exists(LicenseMax.Status.SDCard.Name + @"\MapE5.etk");
                LicenseMax.Status.SDCard.IsThereLicense.Seed = System.IO.File.Exists(LicenseMax.Status.SDCard.Name + @"\Semilla5.etk");
                LicenseMax.Status.SDCard.IsThereLicense.VariableStd = System.IO.File.Exists(LicenseMax.Status.SDCard.Name + @"\StdW5.etk");
                LicenseMax.Status.SDCard.IsThereLicense.Sections = System.IO.File.Exists(LicenseMax.Status.SDCard.Name + @"\Secc5.etk");
                LicenseMax.Status.SDCard.IsThereLicense.ControlFlow = System.IO.File.Exists(LicenseMax.Status.SDCard.Name + @"\GControl5.etk");
                }


              // Tarjeta de memoria externa para movil USB
                    LicenseMax.Status.Pendrive.Active = false;
                    // The pendrive gets the same name lookup and directory check, without licence
                    // flags.
                    LicenseMax.Status.Pendrive.Name = RegistryHelper.GetInfoOfKey(Registry.LocalMachine, "Drivers\\BuiltIn\\Pendrive\\Active", "Name");
                    if (System.IO.Directory.Exists(LicenseMax.Status.Pendrive.Name))
                    {
                        LicenseMax.Status.Pendrive.Active = true;
                    }

            }

        }
    }
}
