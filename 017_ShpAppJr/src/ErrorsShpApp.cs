/*
 * Status codes that the shapefile loader stores in InfoMap.ErrorsShp instead of throwing.
 */
using TypesPoint;

namespace _ShpAppJr
{
	public enum ErrorsShpApp
	{
		OK,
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
