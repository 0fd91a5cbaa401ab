using System;
using System.Windows.Forms;
using System.Drawing;

namespace _ReportInfoMax7
{
	partial class ReportInfoMax7
	{
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.ListBox ListReport;
		private _TeclaFPSimple.TeclaFPSimple ButtClose;
		private _TeclaFPSimple.TeclaFPSimple ButtYes;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ReportInfoMax7 ) );
			this.ListReport = new System.Windows.Forms.ListBox();
			this.ButtClose = new _TeclaFPSimple.TeclaFPSimple();
			this.ButtYes = new _TeclaFPSimple.TeclaFPSimple();
			this.SuspendLayout();
			// 
			// ListReport
			// 
			this.ListReport.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ListReport.BackColor = System.Drawing.Color.White;
			this.ListReport.Font = new System.Drawing.Font( "Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold );
			this.ListReport.ForeColor = System.Drawing.Color.Black;
			this.ListReport.Location = new System.Drawing.Point( 3, 6 );
			this.ListReport.Name = "ListReport";
			this.ListReport.Size = new System.Drawing.Size( 792, 386 );
			this.ListReport.TabIndex = 2;
			// 
			// ButtClose
			// 
			this.ButtClose.BackColor = System.Drawing.Color.FromArgb( 255, 255, 192 );
			this.ButtClose.ImageBack0 = (System.Drawing.Image)resources.GetObject( "ButtClose.ImageBack0" );
			this.ButtClose.ImageBack1 = (System.Drawing.Image)resources.GetObject( "ButtClose.ImageBack1" );
			this.ButtClose.Location = new System.Drawing.Point( 735, 392 );
			this.ButtClose.Name = "ButtClose";
			this.ButtClose.Size = new System.Drawing.Size( 60, 60 );
			this.ButtClose.TabIndex = 113;
			this.ButtClose.Click += new System.EventHandler( this.ButtClose_Click );
			// 
			// ButtYes
			// 
			this.ButtYes.BackColor = System.Drawing.Color.FromArgb( 255, 255, 192 );
			this.ButtYes.ImageBack0 = (System.Drawing.Image)resources.GetObject( "ButtYes.ImageBack0" );
			this.ButtYes.ImageBack1 = (System.Drawing.Image)resources.GetObject( "ButtYes.ImageBack1" );
			this.ButtYes.Location = new System.Drawing.Point( 3, 392 );
			this.ButtYes.Name = "ButtYes";
			this.ButtYes.Size = new System.Drawing.Size( 60, 60 );
			this.ButtYes.TabIndex = 114;
			this.ButtYes.Click += new System.EventHandler( this.ButtYes_Click );
			// 
			// ReportInfoMax7
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size( 798, 455 );
			this.ControlBox = false;
			this.Controls.Add( this.ButtYes );
			this.Controls.Add( this.ButtClose );
			this.Controls.Add( this.ListReport );
			this.Name = "ReportInfoMax7";
			this.Text = "ReportInfoMax7";
			this.ResumeLayout( false );
		}
	}
}
