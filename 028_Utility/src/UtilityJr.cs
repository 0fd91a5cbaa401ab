/*
 * Scales a control and all its children by an integer ratio and then positions the control, and
 * declares coredll affinity imports with computed handles for the current thread and process.
 * Every ReposUIComponents overload forwards to the four-argument one, defaulting to centering and
 * a 64/96 ratio.
 */
namespace _Utility
{
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Windows.Forms;
	
	public static class UtilityJr
	{
		[DllImport("coredll.dll")]
		public static extern uint CeSetThreadAffinity(IntPtr thread, uint affinity);
		[DllImport("coredll.dll")]
		public static extern uint CeSetProcessAffinity(IntPtr process, uint affinity);
		public static int SH_CURTHREAD = 1;
		public static int SH_CURPROC = 2;
		public static int SYS_HANDLE_BASE = 64;

		/// <summary>
		/// Handles are computed, not opened: 1 + 64 gives 65 for the thread, and 2 + 64 gives 66
		/// for the process.
		/// </summary>
		public static IntPtr GetCurrentThread() { return (IntPtr)(SH_CURTHREAD + SYS_HANDLE_BASE); /* 0x41 */ }
		public static IntPtr GetCurrentProcess() { return (IntPtr)(SH_CURPROC + SYS_HANDLE_BASE); /* 0x42 */ }
	
		#region General method to re-position the UI component
		public static void ReposUIComponents(Control control)
		{
			ReposUIComponents(control, true);
		}
		public static void ReposUIComponents(Control control, bool centerAlign)
		{
			ReposUIComponents(control, centerAlign, 64, 96);
		}
		public static void ReposUIComponents(Control control, int multiplificationFactor, int divisionFactor)
		{
			ReposUIComponents(control, true, multiplificationFactor, divisionFactor);
		}
		public static void ReposUIComponents(Control control, bool centerAlign, int multiplificationFactor, int divisionFactor)
		{
			// Children are scaled with centering off, so each keeps its scaled offset inside its
			// parent.
			for (int i = 0; i < control.Controls.Count; i++)
			{
				ReposUIComponents(control.Controls[i], false, multiplificationFactor, divisionFactor);
			}
			// Multiplying before dividing keeps precision, but integer division still truncates:
			// width 100 at 64/96 becomes 66.
			control.Width = (control.Width * multiplificationFactor) / divisionFactor;
			control.Height = (control.Height * multiplificationFactor) / divisionFactor;
			if (centerAlign)
			{
				// Centers within a fixed 1024 by 768 area, so a 200 by 100 control lands at (412,
				// 334).
				control.Location = new Point((1024 - control.Width) / 2, (768 - control.Height) / 2);
			}
			else
			{
				control.Left = (control.Left * multiplificationFactor) / divisionFactor;
				control.Top = (control.Top * multiplificationFactor) / divisionFactor;
			}
		}
		#endregion
	}
}
