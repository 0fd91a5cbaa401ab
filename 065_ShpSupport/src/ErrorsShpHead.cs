namespace _ShpSupport
{
    /// <summary>
    /// These are the result codes for header checks, one value each, numbered as ErrorsShpApp and
    /// ErrorsMap number them.
    /// </summary>
    public enum ErrorsShpHead
    {
        OK = 0,             //Es correcto
        NoEsFileTrabajo = 1, //No es un archivo de Trabajo
        NoEsFilePrescripcion = 2, //No es un archivo de Prescription
        NoOpenFile = 3,         //No se pudo abrir el archivo
        ErrorProcessDato = 4,    //Error al procesar el archivo
    }
}
