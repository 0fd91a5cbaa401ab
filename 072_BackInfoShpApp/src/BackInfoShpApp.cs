using _MensajesPro;
using Microsoft.Win32;
using System;

namespace _BackInfoShpApp
{
    /// <summary>
    /// Settings of the application map (ShpAppJr). All members are static. They are stored under
    /// RegistryName, one string value per field.
    /// </summary>
    public static class BackInfoShpApp
    {
        public const string RegistryName = "BackInfoShpApp";

        /// <summary>
        /// The column of the map's table that holds the dose.
        /// </summary>
        public static int ColumnaDosis;

        /// <summary>
        /// The dose drawn without colour.
        /// </summary>
        public static float DosisNoColor;

        /// <summary>
        /// Beyond this distance from the reference the map is not drawn.
        /// </summary>
        public static float MaxDistanceToDrawStop;

        /// <summary>
        /// A missing key, or an entry that does not convert, resets the settings to their factory
        /// values and saves them. A missing entry reads as 0.
        /// </summary>
        public static void GetInfoFromRegistry()
        {
            try
            {
                RegistryKey key = Registry.Users.OpenSubKey(RegistryName);
                ColumnaDosis = Convert.ToInt32((string)key.GetValue("ColumnaDosis"));
                DosisNoColor = Convert.ToSingle((string)key.GetValue("DosisNoColor"));
                MaxDistanceToDrawStop = Convert.ToSingle((string)key.GetValue("MaxDistanceToDrawStop"));
                key.Close();
            }
            catch
            {
                ValoresFabrica();
                SaveToRegistry();
            }
        }

        public static void SaveToRegistry()
        {
            try
            {
                RegistryKey key = Registry.Users.CreateSubKey(RegistryName);
                key.SetValue("ColumnaDosis", Convert.ToString(ColumnaDosis));
                key.SetValue("DosisNoColor", Convert.ToString(DosisNoColor));
                key.SetValue("MaxDistanceToDrawStop", Convert.ToString(MaxDistanceToDrawStop));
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
        /// The starting values ShpAppJr gives the same settings.
        /// </summary>
        public static void ValoresFabrica()
        {
            ColumnaDosis = 1;
            DosisNoColor = 0f;
            MaxDistanceToDrawStop = 200f;
        }
    }
}
