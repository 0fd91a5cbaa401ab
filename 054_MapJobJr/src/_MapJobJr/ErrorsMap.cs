/*
 * Lists result codes stored in one byte, with zero for success.
 */
namespace _MapJobJr
{
    public enum ErrorsMap : byte
    {
        OK = 0,
        /// <summary>
        /// Members after OK take 1, 2, 3 in order, so reordering them changes their values.
        /// </summary>
        NoEsFileTrabajo,
        NoEsFilePrescripcion,
        NoOpenFile,
        ErrorProcessDato,
        ProblemTableDosisVsTablePolygone,
        ProblemTablaDosis,
        NoMatchTypeShape,
        FalloCargaPoligonos,
        ErrorAlCrearArchivos,
    }
}
