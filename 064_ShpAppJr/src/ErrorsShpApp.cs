/*
 * Result codes, with OK as zero and each failure numbered upward in declaration order.
 */
namespace _ShpAppJr
{
     public enum ErrorsShpApp
        {
            OK = 0,
            /// <summary>
            /// Implicitly 1; inserting or reordering members renumbers every later code.
            /// </summary>
            NoEsFileTrabajo,
            NoEsFilePrescripcion,
            NoOpenFile,
            ErrorProcessDato,
            ProblemTableDosisVsTablePolygone,
            ProblemTablaDosis,
            NoMatchTypeShape,
            FalloCargaPoligonos
        }

     
}
