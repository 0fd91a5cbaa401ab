/*
 * Starts the application by running a ReportInfoMax7 form until it closes.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
	[MTAThread]
	private static void Main()
	{
		Application.Run( new _ReportInfoMax7.ReportInfoMax7() );
	}
}
