/*
 * Decodes 32-bit integers and doubles from a byte buffer at an offset, optionally reversing the
 * byte order first, and rotates an integer point by an angle given in degrees.
 */
using System;

internal static class ByteOrderConverter
{
    public static int ReadInt32(byte[] Buffer, int Index, bool DireccionInversa)
    {
        byte[] ArregloInvesrsa;
        // When DireccionInversa is true, bytes Index..Index+3 are copied in reverse into a scratch
        // array, so BitConverter, which follows the machine's byte order, sees them flipped;
        // otherwise the buffer is read in place.
        if (DireccionInversa)
        {
            ArregloInvesrsa = new byte[4];
            ArregloInvesrsa[0] = Buffer[Index + 3];
            ArregloInvesrsa[1] = Buffer[Index + 2];
            ArregloInvesrsa[2] = Buffer[Index + 1];
            ArregloInvesrsa[3] = Buffer[Index];
            return BitConverter.ToInt32(ArregloInvesrsa, 0);
        }
        return BitConverter.ToInt32(Buffer, Index);
    }
    public static double ReadDouble(byte[] Buffer, int Index, bool DireccionInversa)
    {
        byte[] ArregloInvesrsa;
        // Same reversal as ReadInt32, but over the eight bytes Index..Index+7.
        if (DireccionInversa)
        {
            ArregloInvesrsa = new byte[8];
            ArregloInvesrsa[0] = Buffer[Index + 7];
            ArregloInvesrsa[1] = Buffer[Index + 6];
            ArregloInvesrsa[2] = Buffer[Index + 5];
            ArregloInvesrsa[3] = Buffer[Index + 4];
            ArregloInvesrsa[4] = Buffer[Index + 3];
            ArregloInvesrsa[5] = Buffer[Index + 2];
            ArregloInvesrsa[6] = Buffer[Index + 1];
            ArregloInvesrsa[7] = Buffer[Index];
            return BitConverter.ToDouble(ArregloInvesrsa, 0);
        }
        return BitConverter.ToDouble(Buffer, Index);
    }

    public static System.Drawing.Point RotatePoint(System.Drawing.Point pPoint, double ID)
    {
        System.Drawing.Point pnew;

        // Converts degrees to radians, e.g. 90 gives PI/2.
        double Anguloa = ID * Math.PI / 180;

        pnew = new System.Drawing.Point();

        // The int casts truncate toward zero. Rotating (10,0) by 90 makes X = 10*cos(PI/2), a tiny
        // value that becomes 0, and Y = -10, giving (0,-10).
        pnew.X = (int)(pPoint.X * Math.Cos(Anguloa) + pPoint.Y * Math.Sin(Anguloa));
        pnew.Y = (int)(-1 * pPoint.X * Math.Sin(Anguloa) + pPoint.Y * Math.Cos(Anguloa));
        return pnew;
    }
}
