/*
 * Shows a report list with two buttons: yes sets ResuRemoveItems true and closes, while close
 * leaves it false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace _ReportInfoMax7
{
	public partial class ReportInfoMax7 : Form
	{
		public bool ResuRemoveItems	= false;

		public ReportInfoMax7()
		{
			InitializeComponent();

			ResuRemoveItems = false;

			// Centers on the primary screen: width 800 on 1920 gives X 560.
			this.Location = new System.Drawing.Point(( Screen.PrimaryScreen.Bounds.Width - this.Width ) / 2, ( Screen.PrimaryScreen.Bounds.Height - this.Height ) / 2 );
		}

		private void ButtClose_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void ButtYes_Click( object sender, EventArgs e )
		{
			ResuRemoveItems = true;
			Close();
		}
	}
}
