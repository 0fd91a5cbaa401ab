/*
 * Holds the static state for StringTable: two byte arrays, an integer-keyed string cache, a
 * counter, option flags, a stream wrapper and read position values. The static constructor creates
 * the cache and adjusts the counter and flags once, before any member is used.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

internal static partial class StringTable
{
	/// <summary>
	/// Pairs a stream with a fixed 4-byte scratch buffer that is allocated once in the constructor.
	/// </summary>
	private sealed class StreamBuffer
	{
		private Stream stream;

		private byte[] buffer;

		public StreamBuffer(Stream stream)
		{
			this.stream = stream;
			this.buffer = new byte[4];
		}
	}


	private static byte[] rawBytes;

	private static byte[] keyBytes;

	private static StringOptions options;

	private static Dictionary<int, string> cache;

	private static int counter;

	private static StreamBuffer streamBuffer;

	private static short marker;

	private static int position;

	private static int length;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringTable()
	{
		const int seed = -642066646;
		int offset = -1775446687 - seed;
		int mixed = -1448221450 ^ seed;
		StringTable.cache = new Dictionary<int, string>(14);
		// Because this block is checked, an overflow in the counter update would throw during type
		// initialization.
		checked
		{
			StringTable.counter += ~-~-(-~~-~(mixed + offset));
			// Only bit 16 is turned on here; any bits already set in options are kept.
			StringTable.options |= (StringOptions)16;
		}
	}
}
