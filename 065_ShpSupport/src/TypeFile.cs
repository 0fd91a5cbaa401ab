/*
 * Header file kinds read from offset 20; ErrorFile marks a failed load.
 */
namespace _ShpSupport
{
    public enum TypeFile
    {
        ErrorFile = -1,		          //NO REGISTRADO
        ShpJob = 1,	
        ShpApp = 2
    }
}
