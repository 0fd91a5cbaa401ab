/*
 * Reads the first 100 bytes of a file into a header object and derives the map centre from its X/Y
 * bounding box. Three integers are read with the reversal flag set, then version, shape type and
 * the bounds without it, all decoded through ByteOrderConverter. GetMainFileHeader returns the
 * integer read at offset 4, or -1 if anything throws.
 */
using System;
using System.Windows.Forms;
using System.IO;

using TypesPoint;

namespace _MapJobJr
{
    /// <summary>
    /// Header del archivo principal
    /// 
    /// </summary>
    public class CMainFileHeader
    {
       
        public int iFileCode;			  // big  - "0x0000270A" (9994) 
	    public int TypeGuie;
	    public int OffsetSimulator; //Se debe de multiplicar por dos ya que el archivos se divide en numero de palabras
	    public int iNoUsado2;
	    public int iNoUsado3;
	    public int TypeFile;			  // little
	    public int iFileLength;			  // big
	    
	    public int iVerssion;			  // little
	    public int iShapeType;			  // little
        public double BoundingBoxXmin;
	    public double BoundingBoxYmin;
	    public double BoundingBoxXmax;
	    public double BoundingBoxYmax;

        public double BoundingBoxZMin;
        public double BoundingBoxZMax;
        public double BoundingBoxMMin;
        public double BoundingBoxMMax;
        ///<summary>
        /// El centro del mapa
        ///</summary>
        public CPointD PointCentral;
        public CMainFileHeader()
        {		            
            // PointCentral is created here so GetMainFileHeader can assign its X and Y directly.
            PointCentral = new CPointD();
        }
        public int GetMainFileHeader(string Archivo)
        {
            Stream Fp;
            byte[] Buffer;
            Buffer = new byte[100];
           
            try
            {
                Fp = File.OpenRead(Archivo);
                Fp.Read(Buffer, 0, 100);
                // Only bytes 0-3, 4-7, 24-35 and 36-67 of the buffer are decoded. TypeGuie,
                // OffsetSimulator, the iNoUsado fields and the Z/M bounds are not set by this
                // method.
                iFileCode = ByteOrderConverter.ReadInt32(Buffer, 0, true);
                TypeFile = ByteOrderConverter.ReadInt32(Buffer, 4, true);                
                iFileLength = ByteOrderConverter.ReadInt32(Buffer, 24, true);
                
                // From offset 28 on, the fields are read without reversal, so the flag is false.
                iVerssion = ByteOrderConverter.ReadInt32(Buffer, 28, false);
                iShapeType = ByteOrderConverter.ReadInt32(Buffer, 32, false);
                
                BoundingBoxXmin = ByteOrderConverter.ReadDouble(Buffer, 36, false);
                BoundingBoxYmin = ByteOrderConverter.ReadDouble(Buffer, 44, false);
                BoundingBoxXmax = ByteOrderConverter.ReadDouble(Buffer, 52, false);
                BoundingBoxYmax = ByteOrderConverter.ReadDouble(Buffer, 60, false);

                // The centre is the midpoint of the box, e.g. Xmin -10 and Xmax 30 give X 10.
                PointCentral.X =  (BoundingBoxXmin+BoundingBoxXmax)/2;
                PointCentral.Y =  (BoundingBoxYmin+BoundingBoxYmax)/2;

                Fp.Dispose();

                return TypeFile;
                
            }
            catch (Exception ex)
            {
                // Any exception, such as a file that cannot be opened, becomes -1. Fields assigned
                // before the throw keep their new values.
                return -1;
            }
        }
    }
}
