using System;
using System.IO;

namespace _SeriInfoPilot
{
    /// <summary>
    /// The job summary: what the lot map has counted (area, time, product, top speed), the manual
    /// dose, the unit system and the range name. Each job keeps it in the jobs folder as
    /// "job.inf". The section module gets the counted values as a block of bytes
    /// (GetArrayCompuModule) so it goes on counting from them.
    /// </summary>
    public class SeriInfo
    {
        public class CLoteMap
        {
            // Hectares worked.
            public float Hectareas;
            // Hours worked.
            public float Tiempo;
            // Product applied, in tonnes.
            public float Fertilizante;
            public float DosisManual;
            public float SpeedMaxima;
        }

        public class CVarios
        {
            public _BackInfoPilot.BackInfoPilot.UnitToUse UnitToUseVar;
            public string NameRange = string.Empty;
        }

        public class CMainInfoCompu
        {
            public CLoteMap LoteMap = new CLoteMap();
            public CVarios Varios = new CVarios();
            // The copy of the counted values sent to the module.
            public CLoteMap InfoCompu = new CLoteMap();
        }

        public CMainInfoCompu MainInfoCompu = new CMainInfoCompu();

        private string PathWorks;

        public SeriInfo(string pathWorks)
        {
            PathWorks = pathWorks;
        }

        private string FileOf(string job)
        {
            return PathWorks + "\\" + job + ".inf";
        }

        /// <summary>
        /// Clears what the lot map has counted; the manual dose is the operator's and stays.
        /// </summary>
        public void ResetInfoMap()
        {
            MainInfoCompu.LoteMap.Hectareas = 0f;
            MainInfoCompu.LoteMap.Tiempo = 0f;
            MainInfoCompu.LoteMap.Fertilizante = 0f;
            MainInfoCompu.LoteMap.SpeedMaxima = 0f;
        }

        public void ResetInfoCompu()
        {
            MainInfoCompu.InfoCompu = new CLoteMap();
        }

        public void CopyLoteMapToInfoCompu()
        {
            CLoteMap from = MainInfoCompu.LoteMap;
            CLoteMap to = MainInfoCompu.InfoCompu;
            to.Hectareas = from.Hectareas;
            to.Tiempo = from.Tiempo;
            to.Fertilizante = from.Fertilizante;
            to.DosisManual = from.DosisManual;
            to.SpeedMaxima = from.SpeedMaxima;
        }

        /// <summary>
        /// The values for the module: hectares, hours, tonnes, manual dose and top speed, each a
        /// little-endian float.
        /// </summary>
        public byte[] GetArrayCompuModule()
        {
            CLoteMap info = MainInfoCompu.InfoCompu;
            float[] values = { info.Hectareas, info.Tiempo, info.Fertilizante, info.DosisManual, info.SpeedMaxima };
            byte[] data = new byte[values.Length * 4];
            for (int i = 0; i < values.Length; i++)
            {
                BitConverter.GetBytes(values[i]).CopyTo(data, i * 4);
            }
            return data;
        }

        public void SetNameRange(string name)
        {
            MainInfoCompu.Varios.NameRange = name;
        }

        public void Save(string job)
        {
            if (!Directory.Exists(PathWorks))
            {
                Directory.CreateDirectory(PathWorks);
            }
            using (BinaryWriter writer = new BinaryWriter(new FileStream(FileOf(job), FileMode.Create, FileAccess.Write)))
            {
                CLoteMap lote = MainInfoCompu.LoteMap;
                writer.Write(lote.Hectareas);
                writer.Write(lote.Tiempo);
                writer.Write(lote.Fertilizante);
                writer.Write(lote.DosisManual);
                writer.Write(lote.SpeedMaxima);
                writer.Write((byte)MainInfoCompu.Varios.UnitToUseVar);
                writer.Write(MainInfoCompu.Varios.NameRange ?? string.Empty);
            }
        }

        /// <summary>
        /// Reads the job's summary; a job without one starts from an empty summary.
        /// </summary>
        public void GetFromFile(string job)
        {
            ResetInfoMap();
            MainInfoCompu.Varios.NameRange = string.Empty;
            if (!File.Exists(FileOf(job)))
            {
                return;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileOf(job))))
            {
                CLoteMap lote = MainInfoCompu.LoteMap;
                lote.Hectareas = reader.ReadSingle();
                lote.Tiempo = reader.ReadSingle();
                lote.Fertilizante = reader.ReadSingle();
                lote.DosisManual = reader.ReadSingle();
                lote.SpeedMaxima = reader.ReadSingle();
                MainInfoCompu.Varios.UnitToUseVar = (_BackInfoPilot.BackInfoPilot.UnitToUse)reader.ReadByte();
                MainInfoCompu.Varios.NameRange = reader.ReadString();
            }
        }
    }
}
