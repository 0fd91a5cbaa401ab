/*
 * Provides helpers for NMEA-style checksums: one reads the two hex digits after '*', the other
 * XORs the characters between the first character and '*'. It also tests, sets and clears single
 * bits in int, ushort and byte values passed by ref.
 */
using System;
namespace _FuncionesRS232
{
	public static class CFuncionesRS232
	{
		public static byte ChecksumNMEAExtract(string Buffer)
{
    string[] splits = Buffer.Split('*');
    if (splits.Length > 1) {
        // Takes the two characters after the first '*' as hex, so "$GP*4F" gives 0x4F.
        return byte.Parse(splits[1].Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
    } else {
        return 0;
    }
}
		public static string ChecksumNMEAGenerar(string Buffer)
{
    // Buffers of length 0 or 1 return this value.
    string Res = "*FF"; // Valor por defecto
    if (Buffer.Length > 1) {
		byte Val = 0;
        // Starting at 1 skips the leading character, e.g. '$'; "$AB" gives 0x41^0x42 = "*03".
        int i = 1;
	      for (; i < Buffer.Length && Buffer[i] != '*'; i = i + 1) {
			      Val = (byte)(Val ^ Buffer[i]);
	      } 
		  Res = string.Format("*{0,2:X2}", Val);
    }		 
     return Res;	  
}
		public static bool IsBitSet(int Entero, int Pos)
{
    // Pos counts from bit 0, the least significant bit.
    return (Entero & (1 << Pos)) != 0;
}

// Sobrecargas para BitClear
public static void BitClear(ref int Entero, int Pos)
{
    int mask = 1 << Pos;
    Entero &= ~mask;
}

public static void BitClear(ref ushort Entero, int Pos)
{
    int mask = 1 << Pos;
    // The mask is built as an int, and the cast keeps only the low 16 bits.
    Entero = (ushort)(Entero & ~mask);
}

public static void BitClear(ref byte Entero, int Pos)
{
    int mask = 1 << Pos;
    Entero = (byte)(Entero & ~mask);
}

// Sobrecargas para BitSet
public static void BitSet(ref int Entero, int Pos)
{
    int mask = 1 << Pos;
    Entero |= mask;
}

public static void BitSet(ref ushort Entero, int Pos)
{
    int mask = 1 << Pos;
    Entero = (ushort)(Entero | mask);
}

public static void BitSet(ref byte Entero, int Pos)
{
    int mask = 1 << Pos;
    Entero = (byte)(Entero | mask);
}

	}
}
