/*
 * Defines byte-sized mode enums, each with a zero-valued first member, which is the enum's default
 * value.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace _BackInfoPilot
{
    public enum ModeConsigna : byte
    {
        Manual = 0x0,
        Map = 0x1
    }

    public enum ModeLighting : byte
    {
        Day = 0x0,
        Night = 0x1
    }

    public enum ModuleSwichera : byte
    {
        NoUse = 0x0,
        Active = 0x1
    }

    public enum ModuleMFRMode : byte
    {
        NoUse = 0x0,
        OnlyMaster = 0x1,
        OnlyFlow = 0x2,
        /// <summary>
        /// Value 3 equals OnlyMaster 1 bitwise-ORed with OnlyFlow 2.
        /// </summary>
        MasteAndFlow = 0x3
    }
}
