/*
 * Reads and writes a 100-byte file header laid out like a shapefile main header, and provides the
 * byte-order, coordinate and vertex-order helpers used around it. LoadMainFileHeader fills the
 * MainFileHeader fields from the first 100 bytes of a file and derives PointCentral from the XY
 * box. SaveMainFileHeader packs the same fields back at the same offsets, with the same byte
 * order. Load and Save both rely on the static ShpSupport extract and insert methods, so a value
 * saved and then loaded comes back unchanged. The remaining static methods turn degree coordinates
 * into metre values and reorder polygon rings into strip order.
 */
using System;
using System.IO;
using TypesPoint;

namespace _ShpSupport
{
    public class MainFileHeader
    {
        //CARGANDO CABECERA PRINCIPAL 
        public int iFileCode;                       //FILE CODE

        /// <summary>
        /// Stored big-endian at offset 4, in the range 4 to 23 that Load and Save both treat as
        /// big-endian ints.
        /// </summary>
        public int TypeGuie;                        //USAO EN LAS GUIAS  -  PARA MIL

        public int OffsetSimulator;                 //USAOO EN EL SIMULADOR - PARA MIL

        public int iNoUsado2;				        //SE USA PARA COLOCAR LA ESCALA				

        //DESDE AQUI NORMAL

        public int            ColDosis;		        //EN NORMAL ARCHIVOS - PARA MIL  - 16-17=x 18=? 19=Tipo de Archivo I = 105
        /// <summary>
        /// Read from offset 20 and cast with no range check, so a stored number outside the enum
        /// stays as that number; test for ShpJob or ShpApp rather than assume a named value.
        /// </summary>
        public  TypeFile      TypeFile;                //TIPO DE ARCHIVO (TIPOS DEFINIDOS MIL, 16-17=x 18=? 19=Tipo de Archivo I = 105)
        /// <summary>
        /// Saved back exactly as held; Save never measures the file, so this keeps whatever Load
        /// read or the caller set.
        /// </summary>
        public int            iFileLength;                //FILE LENGTH   BIG     - PARA MIL         
        public int            iVerssion;                  //VERSIÓN SHP
        public int            iShapeType;                 //TIPO                      - PARA MIL

        /// <summary>
        /// The four XY box doubles take offsets 36 to 67 in native byte order; PointCentral is
        /// derived from them.
        /// </summary>
        public double BoundingBoxXmin;                    //MINUMUM BOUNDING BOX X    - PARA MIL   Thus, all coordinates
        public double BoundingBoxYmin;					// MINUMUM BOUNDING BOX Y  - PARA MIL  are required to be positive.
        public double BoundingBoxXmax;					//EXTENCION EN X            - PARA MIL 
        public double BoundingBoxYmax;                    //EXTENCION EN Y            - PARA MIL 

        /// <summary>
        /// The Z and M slots fill offsets 68 to 99, the last 32 bytes of the header.
        /// </summary>
        public double BoundingBoxZMin;                    //SE USA PARA GUARDAR LA FECHA
        public double BoundingBoxZMax;                    //SE USA PARA GUARDAR EL # VRDOSIS
        public double BoundingBoxMMin;                    //SE USA PARA GUARDAR EL # VOLUMEN 
        public double BoundingBoxMMax;                    //SE USA PARA EL PASO

        /// <summary>
        /// Set only by LoadMainFileHeader; it stays at its initial values until a load succeeds.
        /// </summary>
        public CPointD PointCentral;

        /// <summary>
        /// PointCentral is created here so that LoadMainFileHeader can assign its X and Y directly.
        /// </summary>
        public MainFileHeader()
        {
            PointCentral = new CPointD();           //En CPointD declaro datatype double
        }

        //--------------------------------------------------------------------------------------------------
        // CARGA CABECERA PRICIPAL DEL ARCHIVO 
        //--------------------------------------------------------------------------------------------------

        public TypeFile LoadMainFileHeader(String Archivo)
        {
           // Only the first 100 bytes are read, and every header field is loaded from them.
           Byte[] byArchivo = new Byte[100];
    
           // Any exception, including a missing or locked file, ends in the catch below, so the
           // caller sees ErrorFile and not the cause.
           try
           {
              using(System.IO.FileStream fisEntrada = System.IO.File.OpenRead(Archivo))
              { 
                // If the file is shorter than 100 bytes the rest of the buffer stays zero, and the
                // missing fields load as 0.
                int i = fisEntrada.Read(byArchivo, 0, 100);

                // Offsets 0 to 27 are read big-endian (Mode true); from 28 on, Mode false reads in
                // the machine's native order.
                iFileCode      = ShpSupport.ExtractInt32(byArchivo, 0, true);            //MIDE
                TypeGuie       = ShpSupport.ExtractInt32(byArchivo, 4, true);
                OffsetSimulator = ShpSupport.ExtractInt32(byArchivo, 8, true);
                iNoUsado2      = ShpSupport.ExtractInt32(byArchivo, 12, true);
                ColDosis       = ShpSupport.ExtractInt32(byArchivo, 16, true);
                this.TypeFile  = (TypeFile)ShpSupport.ExtractInt32(byArchivo, 20, true); //MIDE
                iFileLength    = ShpSupport.ExtractInt32(byArchivo, 24, true);
                iVerssion      = ShpSupport.ExtractInt32(byArchivo, 28, false);
                iShapeType     = ShpSupport.ExtractInt32(byArchivo, 32, false);          //MIDE

                BoundingBoxXmin = ShpSupport.ExtractDouble(byArchivo, 36, false);
                BoundingBoxYmin = ShpSupport.ExtractDouble(byArchivo, 44, false);
                BoundingBoxXmax = ShpSupport.ExtractDouble(byArchivo, 52, false);
                BoundingBoxYmax = ShpSupport.ExtractDouble(byArchivo, 60, false);
                BoundingBoxZMin = ShpSupport.ExtractDouble(byArchivo, 68, false);
                BoundingBoxZMax = ShpSupport.ExtractDouble(byArchivo, 76, false);
                BoundingBoxMMin = ShpSupport.ExtractDouble(byArchivo, 84, false);
                BoundingBoxMMax = ShpSupport.ExtractDouble(byArchivo, 92, false);

                // Midpoint of the box, e.g. Xmin 10 and Xmax 30 give X = 20.
                PointCentral.X = (BoundingBoxXmin + BoundingBoxXmax)/2;    //los centros de extensión que sale
                PointCentral.Y = (BoundingBoxYmin + BoundingBoxYmax)/2;

               }
               // A successful read returns the raw cast from offset 20, so ErrorFile can also come
               // from a file that stores -1 there.
               return this.TypeFile;
           }
           catch 
           { 
              // The field is set as well, so later reads of TypeFile show the failure; any fields
              // read before the exception keep their new values.
              this.TypeFile = TypeFile.ErrorFile;
              return this.TypeFile;
           }
           
        }

        //--------------------------------------------------------------------------------------------------
        // GUARDA CABECERA PRICIPAL DEL ARCHIVO 
        //--------------------------------------------------------------------------------------------------

        public void SaveMainFileHeader(String Archivo)
        {
            // All 100 bytes are built in memory first and then written in one call; any header
            // byte without a field is written as zero.
            Byte[] byArchivo = new Byte[100];
            
            try
            {
            // FileMode.Open needs the file to exist already. Only bytes 0 to 99 are overwritten
            // and the records after them are kept. An error reaches the caller.
            using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(new FileStream(Archivo, System.IO.FileMode.Open, System.IO.FileAccess.Write)))
            {
            // Offsets and Mode flags match LoadMainFileHeader field for field, which is what lets
            // a saved header load back unchanged.
            ShpSupport.InsertInt32ToArray(iFileCode, ref byArchivo, 0, true);
            ShpSupport.InsertInt32ToArray(TypeGuie, ref byArchivo, 4, true);
            ShpSupport.InsertInt32ToArray(OffsetSimulator, ref byArchivo, 8, true);
            ShpSupport.InsertInt32ToArray(iNoUsado2, ref byArchivo, 12, true);
            ShpSupport.InsertInt32ToArray(ColDosis, ref byArchivo, 16, true);
            ShpSupport.InsertInt32ToArray((int)this.TypeFile , ref byArchivo, 20, true);              //MIDE
            ShpSupport.InsertInt32ToArray(iFileLength, ref byArchivo, 24, true);
            ShpSupport.InsertInt32ToArray(iVerssion, ref byArchivo, 28, false);
            ShpSupport.InsertInt32ToArray(iShapeType, ref byArchivo, 32, false);                     //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxXmin, ref byArchivo, 36, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxYmin, ref byArchivo, 44, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxXmax, ref byArchivo, 52, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxYmax, ref byArchivo, 60, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxZMin, ref byArchivo, 68, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxZMax, ref byArchivo, 76, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxMMin, ref byArchivo, 84, false);                //MIDE
            ShpSupport.InsertDoubleToArray(BoundingBoxMMax, ref byArchivo, 92, false);                //MIDE

            // The stream has just been opened, so this writes at position 0 and overwrites exactly
            // the header.
            bw.Write(byArchivo, 0, 100);
            bw.Close();
            }
            }
            catch 
            {      
                throw;
            }
            

        }
    }

    //################################################################################################
    //-------------------------------------SHPSUPPORT CLASS-----------------------------
    //################################################################################################
    public static class ShpSupport
    {
        /// <summary>
        /// Mode true reverses four bytes so a big-endian value comes out right on a little-endian
        /// machine: bytes 00 00 01 02 become 02 01 00 00, giving 258. Data must hold StartIndex +
        /// 3, or an index exception is thrown.
        /// </summary>
        public static int ExtractInt32(Byte[] Data, int StartIndex, bool Mode)
        {
            if (Mode == true)
            {
                Byte[] temp = new Byte[4];
                Byte dummy = Data[StartIndex + 3];
                temp[0] = Data[StartIndex + 3];
                temp[1] = Data[StartIndex + 2];
                temp[2] = Data[StartIndex + 1];
                temp[3] = Data[StartIndex + 0];
                return (BitConverter.ToInt32(temp, 0));
            }
            else
            {
                // Native order: the four bytes are handed to BitConverter as they are.
                return (BitConverter.ToInt32(Data, StartIndex));
            }
        }

        /// <summary>
        /// The inverse of ExtractInt32: with Mode true, 258 gives GetBytes 02 01 00 00, stored as
        /// 00 00 01 02; Mode false copies the bytes unchanged.
        /// </summary>
        public static void InsertInt32ToArray(int Value, ref Byte[] Data, int StartIndex, bool Mode)
        {
            Byte[] temp = new Byte[4];
            temp = BitConverter.GetBytes(Value);
            if (Mode == true)
            {
                Data[StartIndex + 3] = temp[0];
                Data[StartIndex + 2] = temp[1];
                Data[StartIndex + 1] = temp[2];
                Data[StartIndex + 0] = temp[3];
            }
            else
            {
                Data[StartIndex + 3] = temp[3];
                Data[StartIndex + 2] = temp[2];
                Data[StartIndex + 1] = temp[1];
                Data[StartIndex + 0] = temp[0];
            }
        }

        /// <summary>
        /// The eight-byte form of InsertInt32ToArray; Mode true stores the double's bytes reversed
        /// and Mode false stores them in native order.
        /// </summary>
        public static void InsertDoubleToArray(double Value, ref Byte[] Data, int StartIndex, bool Mode)
        {
            Byte[] temp = new Byte[8];
            temp = BitConverter.GetBytes(Value);
            if (Mode == true)
            {
                Data[StartIndex + 7] = temp[0];
                Data[StartIndex + 6] = temp[1];
                Data[StartIndex + 5] = temp[2];
                Data[StartIndex + 4] = temp[3];
                Data[StartIndex + 3] = temp[4];
                Data[StartIndex + 2] = temp[5];
                Data[StartIndex + 1] = temp[6];
                Data[StartIndex + 0] = temp[7];
            }
            else
            {
                Data[StartIndex + 7] = temp[7];
                Data[StartIndex + 6] = temp[6];
                Data[StartIndex + 5] = temp[5];
                Data[StartIndex + 4] = temp[4];
                Data[StartIndex + 3] = temp[3];
                Data[StartIndex + 2] = temp[2];
                Data[StartIndex + 1] = temp[1];
                Data[StartIndex + 0] = temp[0];
            }
        }

        //******************************************************

        public static double ExtractDouble(Byte[] Data, int StartIndex, bool Mode)
        {
            if (Mode == true)
            {
                Byte[] temp = new Byte[8];
                temp[0] = Data[StartIndex + 7];
                temp[1] = Data[StartIndex + 6];
                temp[2] = Data[StartIndex + 5];
                temp[3] = Data[StartIndex + 4];
                temp[4] = Data[StartIndex + 3];
                temp[5] = Data[StartIndex + 2];
                temp[6] = Data[StartIndex + 1];
                temp[7] = Data[StartIndex + 0];
                return (BitConverter.ToDouble(temp, 0));
            }
            else
            {
                return (BitConverter.ToDouble(Data, StartIndex));
            }
        }

        //******************************************************

        public static CPointF ConvertGradeToUtmV0(CPointD PointReferenceGrade, CPointD PointCurrentGrade)
        {
            float x1;
            float y1;
            float y2;
            float y4;
            float y3;
            float y5;
            float x3;
            float x2;
            float y6;
            float y7; 
            float y9; 

            CPointF Result = new CPointF();

            //Distancia del norte este
            y1 = (float)(PointCurrentGrade.Y - PointReferenceGrade.Y) * 60f;
            // Northing is linear in the latitude difference: one minute gives 0.18491 × 10000 =
            // 1849.1, and 0.01 degrees (0.6 minutes) gives 1109.46.
            Result.Y = (y1 * 0.18491f * 10000f);

            //PARTE REDUCCION DEL ELIPSOIDE AL ESFERA DIRCIÓN ESTE
            // y day un punto de la distancia del este
            y2 = (float)(PointCurrentGrade.X - PointReferenceGrade.X) * 60f;
            // Minutes divided by 3437.7468, the number of minutes in a radian, give radians; one
            // minute becomes about 0.000291.
            y6 = (y2 / (float)3437.7468);
            //Latitud del punto siendo analizado

            y9 = (float)PointCurrentGrade.Y / 57.29578f;
            x3 = 0.0067394967f;
            //--- Cálculo del radio Polar

            y3 = (float)((6378137)
                    / System.Math.Sqrt(1 - 0.006694380193948746 * System.Math.Sin(y9) * System.Math.Sin(y9)));
            y4 = (float)((System.Math.Tan(y9)) * (System.Math.Tan(y9)));
            y5 = (float)(x3 * (System.Math.Cos(y9) * System.Math.Cos(y9)));
            x1 = (float)(System.Math.Cos(y9) * y6);
            x2 = (x1 * x1 * x1);
            y7 = 5 - 18 * y4 + y4 * y4 + 72 * y5 - 58 * x3;
            // Transverse Mercator easting series scaled by 0.9996; y4 is tan², y5 is the second
            // eccentricity term and x1 the cosine-scaled longitude difference.
            Result.X = 0.9996f * y3 * (x1 + (1 - y4 + y5) * x2 / 6 +
                    y7 * x2 * x1 * x1 / 120);

            return Result;
        }
        //******************************************************

        public static CPointD ConvertGradeToUTMAbsolute(CPointD Grados)
        {
            double x1 = Grados.Y;
            int numZona;
            double longt = Grados.X;
            double a = 6378137;
            double e = 0.00669438;
            double k0 = 0.9996;
            double gradToRad = 0.0174532925239284;
            double e1sq;
            double longOrigen;
            double longOrigenrad;
            double eslatrad;
            double eslongrad;
            double mU;
            double n, psi, c, w;

            CPointD Result = new CPointD();

            // Folds longitude into range by whole turns, e.g. 190 gives 370 − 360 − 180 = −170.
            longt = ((longt + 180) - (int)((longt + 180) / 360) * 360) - 180;

            eslatrad = x1 * gradToRad;
            eslongrad = longt * gradToRad;
            // Six-degree zones from −180: longitude −3 gives (int)(177 / 6) + 1 = 30.
            numZona = (int)((longt + 180) / 6) + 1;
            // Within latitude 56 to 64 and longitude 3 to 12 the zone is forced to 32.
            if (x1 >=56 && x1 < 64 && longt >=3 && longt < 12) {
                    numZona = 32;
            }
            // Between latitudes 72 and 84 only the odd zones 31, 33, 35 and 37 are used, each
            // spanning the longitude range tested.
            if (x1 >= 72 && x1 < 84) {
                if      ( longt >=0 && longt < 9)  {
                    numZona = 31;
                }
                else if (longt >= 9 && longt < 21) {
                    numZona = 33;
                }
                else if (longt >= 21 && longt < 33) { numZona = 35;}
                else if (longt >= 33 && longt < 42) { numZona = 37;}
            }
        // Central meridian of the zone: zone 30 gives 29 × 6 − 180 + 3 = −3.
        longOrigen = (numZona - 1) * 6 - 180 + 3;
        longOrigenrad = longOrigen * gradToRad;

            // Second eccentricity squared, derived from e.
            e1sq = e / (1 - e);
            n = a / Math.Sqrt(1 - e * Math.Sin(eslatrad) * Math.Sin(eslatrad));
            psi = Math.Tan(eslatrad) * Math.Tan(eslatrad);
            c = e1sq * Math.Cos(eslatrad) * Math.Cos(eslatrad);
            w = Math.Cos(eslatrad) * (eslongrad - longOrigenrad);

            // Meridian arc length from the equator to the latitude, as a series in e.
            mU = a * ((1 - e / 4 - 3 * e * e / 64 - 5 * e * e * e / 256) * eslatrad
                      - (3 * e / 8 + 3 * e * e / 32 + 45 * e * e * e / 1024) * Math.Sin(2 * eslatrad)
                      + (15 * e * e / 256 + 45 * e * e * e / 1024) * Math.Sin(4 * eslatrad)
                      - 35 * e * e * e / 3072 * Math.Sin(6 * eslatrad));
                
            // The 500000 m false easting puts the zone's central meridian at that value.
            Result.X = (k0 * n * (w + (1 - psi + c) * w * w * w / 6
                      + (5 - 18 * psi + psi * psi + 72 * c - 58 * e1sq) * w * w * w * w * w
                      / 120) + 500000.0);

            Result.Y = (k0 * (mU + n * Math.Tan(eslatrad) * (w * w / 2 + (5 - psi + 9 * c + 4 * c * c) * w * w * w * w / 24
                   + (61 - 58 * psi + psi * psi + 600 * c - 330 * e1sq) * w * w * w * w * w * w / 720)));

            // South of the equator 10,000,000 m of false northing is added, chosen by the sign of
            // the input latitude.
            if (x1 < 0)
            {
                Result.Y = Result.Y + 10000000.0;
            }
            return Result;
        }

        
    //******************************************************

    public static CPointF[] ConvertPolygonShpToStrip(CPointF[] Poly)
    {
        int temp;
        int pares = 1;
        int nones = 1;
        int tot;

        if (Poly.Length > 3)
        {
            tot = Poly.Length - 1;
        }
        else
        {
            tot = 3;
        }

        CPointF[] TempStrip = new CPointF[tot];

        TempStrip[0] = Poly[0];

        for(int i = 1; i < tot; i++)
        {
            temp = i % 2;
            if (temp == 0)
            {
                // Even slots walk down from the end: tot − 1, then tot − 2, and so on.
                int TMP = (tot) - nones;
                TempStrip[i] = Poly[TMP];
                nones++;
            }
            else
            {
                // Odd slots walk up from index 1.
                TempStrip[i] = Poly[pares];
                pares++;
            }

        }

        return TempStrip;
    }
    //-----------------------------------------------------
    public static CPointF[] ConvertPolygonShpToStrip0(CPointF[] Poly)
    {
        int temp;
        int pares = 0;
        int nones = 0;
        int tot;

        if (Poly.Length > 3)
        {
            tot = Poly.Length - 1;          //-1
        }
        else
        {
            tot = 3;
        }

        CPointF[] TempStrip = new CPointF[tot];

        for (int i = 0; i < tot; i++)
        {
            temp = i % 2;
            if (temp == 0)
            {
                TempStrip[i] = Poly[nones];
                nones++;
            }
            else
            {

                int TMP = (tot - 1) - pares;
                TempStrip[i] = Poly[TMP];
                pares++;
            }

        }

        return TempStrip;
    }
}
}
