internal static partial class StringTable
{
	private static byte[] primaryData;

	private static byte[] secondaryData;

	private static i options;

	private static System.Collections.Generic.Dictionary<int, string> cache;

	private static int counter;

	private static StreamBuffer reader;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static StringTable()
	{
		int mask;
		int seed = -697996647;
		mask = 653415839 ^ seed;
		// Starts the integer-keyed string cache empty, with an initial capacity of 14.
		cache = new System.Collections.Generic.Dictionary<int, string>(14);
		// counter grows by an amount computed only from constants, so every run adds the same
		// value.
		counter += -~~-~-~-(-~~(697357581 + seed ^ mask));
		// Sets bit 16 of options and leaves its other bits unchanged.
		options |= (i)16;
	}

	private static short shortValue;

	private static int position;

	private static int length;

	private sealed class StreamBuffer
	{
		private System.IO.Stream stream;

		private byte[] buffer;

		/// <summary>
		/// Keeps the given stream and allocates a four-byte scratch buffer.
		/// </summary>
		public StreamBuffer(System.IO.Stream stream)
		{
			this.stream = stream;
			buffer = new byte[4];
		}
	}
}
