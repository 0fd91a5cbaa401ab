using _MensajesPro;
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using _SectClassAux;

namespace _BackInfoSectSyncro1024
{
    /// <summary>
    /// The section module's settings in the byte image sent to modules with the older firmware: the
    /// newer image without FlowResolution. Read from the same registry values as
    /// _BackInfoSectSyncro.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BackInfoSectSyncro
    {
        public const string RegistryName = "BackInfoSectSyncro";

        public SectionsModeWork SectionsModeWork1;
        public ValvuleRegModeWork ValvuleRegModeWork1;
        public CorteGeneralModeWork CorteGeneralModeWork1;
        public CaudalimetroModeWork CaudalimetroModeWork1;
        public byte ModesJob;
        public ushort LevelTank;
        public ushort AnchoLaborSect0;
        public ushort AnchoLaborSect1;
        public ushort AnchoLaborSect2;
        public ushort AnchoLaborSect3;
        public ushort AnchoLaborSect4;
        public ushort AnchoLaborSect5;
        public ushort AnchoLaborSect6;
        public ushort AnchoLaborSect7;
        public ushort AnchoLaborSect8;
        public ushort AnchoLaborSect9;
        public ushort AnchoLaborSect10;
        public ushort AnchoLaborSect11;
        public ushort AnchoLaborSect12;
        public ushort AnchoLaborSect13;
        public ushort AnchoLaborSect14;
        public ushort AnchoLaborSect15;

        /// <summary>
        /// A missing key, or an entry that does not convert, resets the settings to their factory
        /// values and saves them. A missing entry reads as 0.
        /// </summary>
        public void GetInfoFromRegistry()
        {
            try
            {
                RegistryKey key = Registry.Users.OpenSubKey(RegistryName);
                SectionsModeWork1 = (SectionsModeWork)Convert.ToByte((string)key.GetValue("SectionsModeWork1"));
                ValvuleRegModeWork1 = (ValvuleRegModeWork)Convert.ToByte((string)key.GetValue("ValvuleRegModeWork1"));
                CorteGeneralModeWork1 = (CorteGeneralModeWork)Convert.ToByte((string)key.GetValue("CorteGeneralModeWork1"));
                CaudalimetroModeWork1 = (CaudalimetroModeWork)Convert.ToByte((string)key.GetValue("CaudalimetroModeWork1"));
                ModesJob = Convert.ToByte((string)key.GetValue("ModesJob"));
                LevelTank = Convert.ToUInt16((string)key.GetValue("LevelTank"));
                AnchoLaborSect0 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect0"));
                AnchoLaborSect1 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect1"));
                AnchoLaborSect2 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect2"));
                AnchoLaborSect3 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect3"));
                AnchoLaborSect4 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect4"));
                AnchoLaborSect5 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect5"));
                AnchoLaborSect6 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect6"));
                AnchoLaborSect7 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect7"));
                AnchoLaborSect8 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect8"));
                AnchoLaborSect9 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect9"));
                AnchoLaborSect10 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect10"));
                AnchoLaborSect11 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect11"));
                AnchoLaborSect12 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect12"));
                AnchoLaborSect13 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect13"));
                AnchoLaborSect14 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect14"));
                AnchoLaborSect15 = Convert.ToUInt16((string)key.GetValue("AnchoLaborSect15"));
                key.Close();
            }
            catch
            {
                ValoresFabrica();
                SaveToRegistry();
            }
        }

        public void SaveToRegistry()
        {
            try
            {
                RegistryKey key = Registry.Users.CreateSubKey(RegistryName);
                key.SetValue("SectionsModeWork1", Convert.ToString((byte)SectionsModeWork1));
                key.SetValue("ValvuleRegModeWork1", Convert.ToString((byte)ValvuleRegModeWork1));
                key.SetValue("CorteGeneralModeWork1", Convert.ToString((byte)CorteGeneralModeWork1));
                key.SetValue("CaudalimetroModeWork1", Convert.ToString((byte)CaudalimetroModeWork1));
                key.SetValue("ModesJob", Convert.ToString(ModesJob));
                key.SetValue("LevelTank", Convert.ToString(LevelTank));
                key.SetValue("AnchoLaborSect0", Convert.ToString(AnchoLaborSect0));
                key.SetValue("AnchoLaborSect1", Convert.ToString(AnchoLaborSect1));
                key.SetValue("AnchoLaborSect2", Convert.ToString(AnchoLaborSect2));
                key.SetValue("AnchoLaborSect3", Convert.ToString(AnchoLaborSect3));
                key.SetValue("AnchoLaborSect4", Convert.ToString(AnchoLaborSect4));
                key.SetValue("AnchoLaborSect5", Convert.ToString(AnchoLaborSect5));
                key.SetValue("AnchoLaborSect6", Convert.ToString(AnchoLaborSect6));
                key.SetValue("AnchoLaborSect7", Convert.ToString(AnchoLaborSect7));
                key.SetValue("AnchoLaborSect8", Convert.ToString(AnchoLaborSect8));
                key.SetValue("AnchoLaborSect9", Convert.ToString(AnchoLaborSect9));
                key.SetValue("AnchoLaborSect10", Convert.ToString(AnchoLaborSect10));
                key.SetValue("AnchoLaborSect11", Convert.ToString(AnchoLaborSect11));
                key.SetValue("AnchoLaborSect12", Convert.ToString(AnchoLaborSect12));
                key.SetValue("AnchoLaborSect13", Convert.ToString(AnchoLaborSect13));
                key.SetValue("AnchoLaborSect14", Convert.ToString(AnchoLaborSect14));
                key.SetValue("AnchoLaborSect15", Convert.ToString(AnchoLaborSect15));
                key.Close();
            }
            catch (Exception ex)
            {
                CMensajeOK cMensajeOK = new CMensajeOK(RegistryName, ex.Message);
                cMensajeOK.ShowDialog();
                cMensajeOK.Dispose();
            }
        }

        /// <summary>
        /// Sets the in-memory values only: no sections, no regulation, no cut-off, no flowmeter.
        /// </summary>
        public void ValoresFabrica()
        {
            SectionsModeWork1 = SectionsModeWork.NoUse;
            ValvuleRegModeWork1 = ValvuleRegModeWork.NoUse;
            CorteGeneralModeWork1 = CorteGeneralModeWork.NoUse;
            CaudalimetroModeWork1 = CaudalimetroModeWork.NoUse;
            ModesJob = 0;
            LevelTank = 0;
            AnchoLaborSect0 = 0;
            AnchoLaborSect1 = 0;
            AnchoLaborSect2 = 0;
            AnchoLaborSect3 = 0;
            AnchoLaborSect4 = 0;
            AnchoLaborSect5 = 0;
            AnchoLaborSect6 = 0;
            AnchoLaborSect7 = 0;
            AnchoLaborSect8 = 0;
            AnchoLaborSect9 = 0;
            AnchoLaborSect10 = 0;
            AnchoLaborSect11 = 0;
            AnchoLaborSect12 = 0;
            AnchoLaborSect13 = 0;
            AnchoLaborSect14 = 0;
            AnchoLaborSect15 = 0;
        }

        /// <summary>
        /// The factory values for the module firmware given. No caller shows values that differ by
        /// firmware, so every version gets the same ones.
        /// </summary>
        public void ValoresFabrica(ushort VersionFirmwareModuleSect)
        {
            ValoresFabrica();
        }
    }
}
