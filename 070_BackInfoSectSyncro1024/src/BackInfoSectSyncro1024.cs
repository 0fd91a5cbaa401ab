using System.Reflection;
using System.Runtime.InteropServices;
using _SectClassAux;

namespace _BackInfoSectSyncro1024
{
    /// <summary>
    /// The section module's settings in the byte image sent to modules with the older firmware: the
    /// newer image without FlowResolution, read from the same registry values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BackInfoSectSyncro
    {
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
        /// Reads the newer image's settings (_BackInfoSectSyncro, with its factory values when the
        /// key cannot be read) and takes every field this image has.
        /// </summary>
        public void GetInfoFromRegistry()
        {
            _BackInfoSectSyncro.BackInfoSectSyncro info = default(_BackInfoSectSyncro.BackInfoSectSyncro);
            info.GetInfoFromRegistry();
            object image = this;
            foreach (FieldInfo field in typeof(BackInfoSectSyncro).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                field.SetValue(image, typeof(_BackInfoSectSyncro.BackInfoSectSyncro).GetField(field.Name).GetValue(info));
            }
            this = (BackInfoSectSyncro)image;
        }
    }
}
