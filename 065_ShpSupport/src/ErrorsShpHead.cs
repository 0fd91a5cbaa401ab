namespace _ShpSupport
{
    /// <summary>
    /// These are the result codes for header checks. NoEsFilePrescripcion and NoOpenFile share the
    /// value 2.
    /// </summary>
    public enum ErrorsShpHead
    {
        OK = 0,             //Es correcto
        NoEsFileTrabajo = 1, //No es un archivo de Trabajo
        NoEsFilePrescripcion = 2, //No es un archivo de Prescription
        NoOpenFile = 2,         //No se pudo abrir el archivo
        ErrorProcessDato = 3,    //Error al procesar el archivo
    }
}
