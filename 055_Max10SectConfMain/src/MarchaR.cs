/*
 * Builds a touch-screen settings panel for one group of values kept in the static
 * _BackInfoPilot.BackInfoPilot.MarchaR object. The constructor loads that group from the registry,
 * fills in the language strings and shows the current values on the tiles. Each tile's click
 * handler then changes the shared object directly: mode and flag tiles toggle a value and redraw
 * every tile, while numeric tiles open an editor and convert the text. The values are written back
 * to the same registry key only when the return tile is pressed, and that handler also closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _Max10SectConfMain
{
	public class MarchaR : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaMarchaModeHeadland;
		private _TeclaFPSimple.TeclaFPSimple TeclaVolver;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaDistanciaMaxInvertToMarchaF;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaTimeModeManual;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaFilterLockAlgorithm;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaDistanceToGetDirection;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaMarchaModeNormal;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaInvertHeading;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaPredeterminado;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaVelocActivar;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaVelocDesactivar;
		/// <summary>
		/// Message helper for error and confirm dialogs. It is created before InitializeComponent
		/// so that it exists before any tile can raise a click.
		/// </summary>
		private _MensajesPro.Mensaje MensajesG;

		public MarchaR()
		{
			MensajesG = new _MensajesPro.Mensaje();
			this.InitializeComponent();
			// Centers the form on the primary screen. Width and Height are only known after
			// InitializeComponent. For example, a 1024-wide screen and an 814-wide form give X =
			// (1024 - 814) / 2 = 105.
			this.Location = new Point( ( Screen.PrimaryScreen.Bounds.Width - this.Width ) / 2,
									   ( Screen.PrimaryScreen.Bounds.Height - this.Height ) / 2 );
			
			// The settings must be loaded before CargaInfo reads them below. The same key is
			// passed to SaveToRegistry in volver_Click.
			_BackInfoPilot.BackInfoPilot.GetInfoFromRegistry( StringTable.ee(1550427150), false );

			// SI and NO must be set before CargaInfo, which uses them as the text for the
			// invert-heading tile.
			IdiomaStrings.SI = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 701 );
			IdiomaStrings.NO = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( 702 );

			CargaIdioma();
			CargaInfo();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarchaR));
			this.TeclaMarchaModeHeadland = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaVolver = new _TeclaFPSimple.TeclaFPSimple();
			this.TeclaDistanciaMaxInvertToMarchaF = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaTimeModeManual = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaFilterLockAlgorithm = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaDistanceToGetDirection = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaMarchaModeNormal = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaInvertHeading = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaPredeterminado = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaVelocActivar = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaVelocDesactivar = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.SuspendLayout();
			// 
			// TeclaMarchaModeHeadland
			// 
			this.TeclaMarchaModeHeadland.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaMarchaModeHeadland.Dato = "Automatico";
			this.TeclaMarchaModeHeadland.DatoColor = System.Drawing.Color.Black;
			this.TeclaMarchaModeHeadland.DatoFont = new System.Drawing.Font( "Arial", 24F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeHeadland.DatoY = 55;
			this.TeclaMarchaModeHeadland.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaMarchaModeHeadland.ImageBack0")));
			this.TeclaMarchaModeHeadland.Location = new System.Drawing.Point(395, 125);
			this.TeclaMarchaModeHeadland.MargenDatoUnit = 1;
			this.TeclaMarchaModeHeadland.ModeEdit = false;
			this.TeclaMarchaModeHeadland.Name = "TeclaMarchaModeHeadland";
			this.TeclaMarchaModeHeadland.Size = new System.Drawing.Size(190, 116);
			this.TeclaMarchaModeHeadland.TabIndex = 141;
			this.TeclaMarchaModeHeadland.Title0Color = System.Drawing.Color.White;
			this.TeclaMarchaModeHeadland.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeHeadland.Title0Num = 220;
			this.TeclaMarchaModeHeadland.Title0Text = "km/h";
			this.TeclaMarchaModeHeadland.Title0Y = 5;
			this.TeclaMarchaModeHeadland.Title1Color = System.Drawing.Color.White;
			this.TeclaMarchaModeHeadland.Title1Enabled = true;
			this.TeclaMarchaModeHeadland.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeHeadland.Title1Num = 776;
			this.TeclaMarchaModeHeadland.Title1Text = "M.FC";
			this.TeclaMarchaModeHeadland.Title1Y = 25;
			this.TeclaMarchaModeHeadland.UnitColor = System.Drawing.Color.Black;
			this.TeclaMarchaModeHeadland.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeHeadland.UnitNum = -1;
			this.TeclaMarchaModeHeadland.UnitText = "";
			this.TeclaMarchaModeHeadland.UnitY = 72;
			this.TeclaMarchaModeHeadland.Click += new System.EventHandler(this.TeclaMarchaModeHeadland_Click);
			// 
			// TeclaVolver
			// 
			this.TeclaVolver.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaVolver.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaVolver.ImageBack0")));
			this.TeclaVolver.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("TeclaVolver.ImageBack1")));
			this.TeclaVolver.Location = new System.Drawing.Point(725, 382);
			this.TeclaVolver.Name = "TeclaVolver";
			this.TeclaVolver.Size = new System.Drawing.Size(70, 70);
			this.TeclaVolver.TabIndex = 142;
			this.TeclaVolver.Click += new System.EventHandler(this.volver_Click);
			// 
			// TeclaDistanciaMaxInvertToMarchaF
			// 
			this.TeclaDistanciaMaxInvertToMarchaF.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaDistanciaMaxInvertToMarchaF.Dato = "1";
			this.TeclaDistanciaMaxInvertToMarchaF.DatoColor = System.Drawing.Color.Black;
			this.TeclaDistanciaMaxInvertToMarchaF.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanciaMaxInvertToMarchaF.DatoY = 55;
			this.TeclaDistanciaMaxInvertToMarchaF.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaDistanciaMaxInvertToMarchaF.ImageBack0")));
			this.TeclaDistanciaMaxInvertToMarchaF.Location = new System.Drawing.Point(199, 3);
			this.TeclaDistanciaMaxInvertToMarchaF.MargenDatoUnit = 10;
			this.TeclaDistanciaMaxInvertToMarchaF.ModeEdit = false;
			this.TeclaDistanciaMaxInvertToMarchaF.Name = "TeclaDistanciaMaxInvertToMarchaF";
			this.TeclaDistanciaMaxInvertToMarchaF.Size = new System.Drawing.Size(190, 116);
			this.TeclaDistanciaMaxInvertToMarchaF.TabIndex = 151;
			this.TeclaDistanciaMaxInvertToMarchaF.Title0Color = System.Drawing.Color.White;
			this.TeclaDistanciaMaxInvertToMarchaF.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanciaMaxInvertToMarchaF.Title0Num = 89;
			this.TeclaDistanciaMaxInvertToMarchaF.Title0Text = "(10-65.535) seg";
			this.TeclaDistanciaMaxInvertToMarchaF.Title0Y = 5;
			this.TeclaDistanciaMaxInvertToMarchaF.Title1Color = System.Drawing.Color.White;
			this.TeclaDistanciaMaxInvertToMarchaF.Title1Enabled = true;
			this.TeclaDistanciaMaxInvertToMarchaF.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanciaMaxInvertToMarchaF.Title1Num = 771;
			this.TeclaDistanciaMaxInvertToMarchaF.Title1Text = "Tiempo";
			this.TeclaDistanciaMaxInvertToMarchaF.Title1Y = 25;
			this.TeclaDistanciaMaxInvertToMarchaF.UnitColor = System.Drawing.Color.Black;
			this.TeclaDistanciaMaxInvertToMarchaF.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanciaMaxInvertToMarchaF.UnitNum = -1;
			this.TeclaDistanciaMaxInvertToMarchaF.UnitText = "seg";
			this.TeclaDistanciaMaxInvertToMarchaF.UnitY = 75;
			this.TeclaDistanciaMaxInvertToMarchaF.Click += new System.EventHandler(this.TeclaDistanciaMaxInvertToMarchaF_Click);
			// 
			// TeclaTimeModeManual
			// 
			this.TeclaTimeModeManual.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaTimeModeManual.Dato = "1";
			this.TeclaTimeModeManual.DatoColor = System.Drawing.Color.Black;
			this.TeclaTimeModeManual.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaTimeModeManual.DatoY = 55;
			this.TeclaTimeModeManual.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaTimeModeManual.ImageBack0")));
			this.TeclaTimeModeManual.Location = new System.Drawing.Point(3, 3);
			this.TeclaTimeModeManual.MargenDatoUnit = 10;
			this.TeclaTimeModeManual.ModeEdit = false;
			this.TeclaTimeModeManual.Name = "TeclaTimeModeManual";
			this.TeclaTimeModeManual.Size = new System.Drawing.Size(190, 116);
			this.TeclaTimeModeManual.TabIndex = 150;
			this.TeclaTimeModeManual.Title0Color = System.Drawing.Color.White;
			this.TeclaTimeModeManual.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaTimeModeManual.Title0Num = 688;
			this.TeclaTimeModeManual.Title0Text = "(1-10) msg";
			this.TeclaTimeModeManual.Title0Y = 5;
			this.TeclaTimeModeManual.Title1Color = System.Drawing.Color.White;
			this.TeclaTimeModeManual.Title1Enabled = true;
			this.TeclaTimeModeManual.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaTimeModeManual.Title1Num = 737;
			this.TeclaTimeModeManual.Title1Text = "Expectes";
			this.TeclaTimeModeManual.Title1Y = 25;
			this.TeclaTimeModeManual.UnitColor = System.Drawing.Color.Black;
			this.TeclaTimeModeManual.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaTimeModeManual.UnitNum = -1;
			this.TeclaTimeModeManual.UnitText = "msg";
			this.TeclaTimeModeManual.UnitY = 75;
			this.TeclaTimeModeManual.Click += new System.EventHandler(this.TeclaTimeModeManual_Click);
			// 
			// TeclaFilterLockAlgorithm
			// 
			this.TeclaFilterLockAlgorithm.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaFilterLockAlgorithm.Dato = "1";
			this.TeclaFilterLockAlgorithm.DatoColor = System.Drawing.Color.Black;
			this.TeclaFilterLockAlgorithm.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaFilterLockAlgorithm.DatoY = 55;
			this.TeclaFilterLockAlgorithm.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaFilterLockAlgorithm.ImageBack0")));
			this.TeclaFilterLockAlgorithm.Location = new System.Drawing.Point(395, 3);
			this.TeclaFilterLockAlgorithm.MargenDatoUnit = 10;
			this.TeclaFilterLockAlgorithm.ModeEdit = false;
			this.TeclaFilterLockAlgorithm.Name = "TeclaFilterLockAlgorithm";
			this.TeclaFilterLockAlgorithm.Size = new System.Drawing.Size(190, 116);
			this.TeclaFilterLockAlgorithm.TabIndex = 152;
			this.TeclaFilterLockAlgorithm.Title0Color = System.Drawing.Color.White;
			this.TeclaFilterLockAlgorithm.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaFilterLockAlgorithm.Title0Num = 772;
			this.TeclaFilterLockAlgorithm.Title0Text = "(1-1.000)";
			this.TeclaFilterLockAlgorithm.Title0Y = 5;
			this.TeclaFilterLockAlgorithm.Title1Color = System.Drawing.Color.White;
			this.TeclaFilterLockAlgorithm.Title1Enabled = true;
			this.TeclaFilterLockAlgorithm.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaFilterLockAlgorithm.Title1Num = 773;
			this.TeclaFilterLockAlgorithm.Title1Text = "F.Lock";
			this.TeclaFilterLockAlgorithm.Title1Y = 25;
			this.TeclaFilterLockAlgorithm.UnitColor = System.Drawing.Color.Black;
			this.TeclaFilterLockAlgorithm.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaFilterLockAlgorithm.UnitNum = -1;
			this.TeclaFilterLockAlgorithm.UnitText = "seg";
			this.TeclaFilterLockAlgorithm.UnitY = 75;
			this.TeclaFilterLockAlgorithm.Click += new System.EventHandler(this.TeclaFilterLockAlgorithm_Click);
			// 
			// TeclaDistanceToGetDirection
			// 
			this.TeclaDistanceToGetDirection.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaDistanceToGetDirection.Dato = "1";
			this.TeclaDistanceToGetDirection.DatoColor = System.Drawing.Color.Black;
			this.TeclaDistanceToGetDirection.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanceToGetDirection.DatoY = 55;
			this.TeclaDistanceToGetDirection.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaDistanceToGetDirection.ImageBack0")));
			this.TeclaDistanceToGetDirection.Location = new System.Drawing.Point(591, 3);
			this.TeclaDistanceToGetDirection.MargenDatoUnit = 10;
			this.TeclaDistanceToGetDirection.ModeEdit = false;
			this.TeclaDistanceToGetDirection.Name = "TeclaDistanceToGetDirection";
			this.TeclaDistanceToGetDirection.Size = new System.Drawing.Size(190, 116);
			this.TeclaDistanceToGetDirection.TabIndex = 153;
			this.TeclaDistanceToGetDirection.Title0Color = System.Drawing.Color.White;
			this.TeclaDistanceToGetDirection.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanceToGetDirection.Title0Num = 774;
			this.TeclaDistanceToGetDirection.Title0Text = "(0,1-9,9)";
			this.TeclaDistanceToGetDirection.Title0Y = 5;
			this.TeclaDistanceToGetDirection.Title1Color = System.Drawing.Color.White;
			this.TeclaDistanceToGetDirection.Title1Enabled = true;
			this.TeclaDistanceToGetDirection.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanceToGetDirection.Title1Num = 762;
			this.TeclaDistanceToGetDirection.Title1Text = "DistDir";
			this.TeclaDistanceToGetDirection.Title1Y = 25;
			this.TeclaDistanceToGetDirection.UnitColor = System.Drawing.Color.Black;
			this.TeclaDistanceToGetDirection.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaDistanceToGetDirection.UnitNum = -1;
			this.TeclaDistanceToGetDirection.UnitText = "seg";
			this.TeclaDistanceToGetDirection.UnitY = 75;
			this.TeclaDistanceToGetDirection.Click += new System.EventHandler(this.TeclaDistanceToGetDirection_Click);
			// 
			// TeclaMarchaModeNormal
			// 
			this.TeclaMarchaModeNormal.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaMarchaModeNormal.Dato = "Automatico";
			this.TeclaMarchaModeNormal.DatoColor = System.Drawing.Color.Black;
			this.TeclaMarchaModeNormal.DatoFont = new System.Drawing.Font( "Arial", 24F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeNormal.DatoY = 55;
			this.TeclaMarchaModeNormal.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaMarchaModeNormal.ImageBack0")));
			this.TeclaMarchaModeNormal.Location = new System.Drawing.Point(199, 125);
			this.TeclaMarchaModeNormal.MargenDatoUnit = 1;
			this.TeclaMarchaModeNormal.ModeEdit = false;
			this.TeclaMarchaModeNormal.Name = "TeclaMarchaModeNormal";
			this.TeclaMarchaModeNormal.Size = new System.Drawing.Size(190, 116);
			this.TeclaMarchaModeNormal.TabIndex = 154;
			this.TeclaMarchaModeNormal.Title0Color = System.Drawing.Color.White;
			this.TeclaMarchaModeNormal.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeNormal.Title0Num = 220;
			this.TeclaMarchaModeNormal.Title0Text = "km/h";
			this.TeclaMarchaModeNormal.Title0Y = 5;
			this.TeclaMarchaModeNormal.Title1Color = System.Drawing.Color.White;
			this.TeclaMarchaModeNormal.Title1Enabled = true;
			this.TeclaMarchaModeNormal.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeNormal.Title1Num = 775;
			this.TeclaMarchaModeNormal.Title1Text = "M.Normal";
			this.TeclaMarchaModeNormal.Title1Y = 25;
			this.TeclaMarchaModeNormal.UnitColor = System.Drawing.Color.Black;
			this.TeclaMarchaModeNormal.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaMarchaModeNormal.UnitNum = -1;
			this.TeclaMarchaModeNormal.UnitText = "";
			this.TeclaMarchaModeNormal.UnitY = 72;
			this.TeclaMarchaModeNormal.Click += new System.EventHandler(this.TeclaMarchaModeNormal_Click);
			// 
			// TeclaInvertHeading
			// 
			this.TeclaInvertHeading.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaInvertHeading.Dato = "";
			this.TeclaInvertHeading.DatoColor = System.Drawing.Color.Black;
			this.TeclaInvertHeading.DatoFont = new System.Drawing.Font( "Arial", 24F, System.Drawing.FontStyle.Bold );
			this.TeclaInvertHeading.DatoY = 55;
			this.TeclaInvertHeading.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaInvertHeading.ImageBack0")));
			this.TeclaInvertHeading.Location = new System.Drawing.Point(3, 125);
			this.TeclaInvertHeading.MargenDatoUnit = 1;
			this.TeclaInvertHeading.ModeEdit = false;
			this.TeclaInvertHeading.Name = "TeclaInvertHeading";
			this.TeclaInvertHeading.Size = new System.Drawing.Size(190, 116);
			this.TeclaInvertHeading.TabIndex = 155;
			this.TeclaInvertHeading.Title0Color = System.Drawing.Color.White;
			this.TeclaInvertHeading.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaInvertHeading.Title0Num = 238;
			this.TeclaInvertHeading.Title0Text = "Invertir";
			this.TeclaInvertHeading.Title0Y = 5;
			this.TeclaInvertHeading.Title1Color = System.Drawing.Color.White;
			this.TeclaInvertHeading.Title1Enabled = true;
			this.TeclaInvertHeading.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaInvertHeading.Title1Num = 763;
			this.TeclaInvertHeading.Title1Text = "V.Marcha";
			this.TeclaInvertHeading.Title1Y = 25;
			this.TeclaInvertHeading.UnitColor = System.Drawing.Color.Black;
			this.TeclaInvertHeading.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaInvertHeading.UnitNum = -1;
			this.TeclaInvertHeading.UnitText = "";
			this.TeclaInvertHeading.UnitY = 72;
			this.TeclaInvertHeading.Click += new System.EventHandler(this.TeclaInvertHeading_Click);
			// 
			// TeclaPredeterminado
			// 
			this.TeclaPredeterminado.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaPredeterminado.Dato = "";
			this.TeclaPredeterminado.DatoColor = System.Drawing.Color.Black;
			this.TeclaPredeterminado.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaPredeterminado.DatoY = 55;
			this.TeclaPredeterminado.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaPredeterminado.ImageBack0")));
			this.TeclaPredeterminado.Location = new System.Drawing.Point(395, 247);
			this.TeclaPredeterminado.MargenDatoUnit = 1;
			this.TeclaPredeterminado.ModeEdit = false;
			this.TeclaPredeterminado.Name = "TeclaPredeterminado";
			this.TeclaPredeterminado.Size = new System.Drawing.Size(190, 116);
			this.TeclaPredeterminado.TabIndex = 156;
			this.TeclaPredeterminado.Title0Color = System.Drawing.Color.White;
			this.TeclaPredeterminado.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaPredeterminado.Title0Num = 107;
			this.TeclaPredeterminado.Title0Text = "Valores";
			this.TeclaPredeterminado.Title0Y = 5;
			this.TeclaPredeterminado.Title1Color = System.Drawing.Color.White;
			this.TeclaPredeterminado.Title1Enabled = true;
			this.TeclaPredeterminado.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaPredeterminado.Title1Num = 108;
			this.TeclaPredeterminado.Title1Text = "Predeterminado";
			this.TeclaPredeterminado.Title1Y = 25;
			this.TeclaPredeterminado.UnitColor = System.Drawing.Color.Black;
			this.TeclaPredeterminado.UnitFont = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaPredeterminado.UnitNum = -1;
			this.TeclaPredeterminado.UnitText = "";
			this.TeclaPredeterminado.UnitY = 72;
			this.TeclaPredeterminado.Click += new System.EventHandler(this.TeclaPredeterminado_Click);
			// 
			// TeclaVelocActivar
			// 
			this.TeclaVelocActivar.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaVelocActivar.Dato = "";
			this.TeclaVelocActivar.DatoColor = System.Drawing.Color.Black;
			this.TeclaVelocActivar.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocActivar.DatoY = 55;
			this.TeclaVelocActivar.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaVelocActivar.ImageBack0")));
			this.TeclaVelocActivar.Location = new System.Drawing.Point(3, 247);
			this.TeclaVelocActivar.MargenDatoUnit = 10;
			this.TeclaVelocActivar.ModeEdit = false;
			this.TeclaVelocActivar.Name = "TeclaVelocActivar";
			this.TeclaVelocActivar.Size = new System.Drawing.Size(190, 116);
			this.TeclaVelocActivar.TabIndex = 157;
			this.TeclaVelocActivar.Title0Color = System.Drawing.Color.White;
			this.TeclaVelocActivar.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocActivar.Title0Num = -1;
			this.TeclaVelocActivar.Title0Text = "km/h";
			this.TeclaVelocActivar.Title0Y = 5;
			this.TeclaVelocActivar.Title1Color = System.Drawing.Color.White;
			this.TeclaVelocActivar.Title1Enabled = true;
			this.TeclaVelocActivar.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocActivar.Title1Num = -1;
			this.TeclaVelocActivar.Title1Text = "V.Activar";
			this.TeclaVelocActivar.Title1Y = 25;
			this.TeclaVelocActivar.UnitColor = System.Drawing.Color.Black;
			this.TeclaVelocActivar.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocActivar.UnitNum = -1;
			this.TeclaVelocActivar.UnitText = "km/h";
			this.TeclaVelocActivar.UnitY = 75;
			this.TeclaVelocActivar.Click += new System.EventHandler(this.TeclaVelocActivar_Click);
			// 
			// TeclaVelocDesactivar
			// 
			this.TeclaVelocDesactivar.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.TeclaVelocDesactivar.Dato = "";
			this.TeclaVelocDesactivar.DatoColor = System.Drawing.Color.Black;
			this.TeclaVelocDesactivar.DatoFont = new System.Drawing.Font( "Arial", 28F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocDesactivar.DatoY = 55;
			this.TeclaVelocDesactivar.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaVelocDesactivar.ImageBack0")));
			this.TeclaVelocDesactivar.Location = new System.Drawing.Point(199, 247);
			this.TeclaVelocDesactivar.MargenDatoUnit = 10;
			this.TeclaVelocDesactivar.ModeEdit = false;
			this.TeclaVelocDesactivar.Name = "TeclaVelocDesactivar";
			this.TeclaVelocDesactivar.Size = new System.Drawing.Size(190, 116);
			this.TeclaVelocDesactivar.TabIndex = 158;
			this.TeclaVelocDesactivar.Title0Color = System.Drawing.Color.White;
			this.TeclaVelocDesactivar.Title0Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocDesactivar.Title0Num = -1;
			this.TeclaVelocDesactivar.Title0Text = "km/h";
			this.TeclaVelocDesactivar.Title0Y = 5;
			this.TeclaVelocDesactivar.Title1Color = System.Drawing.Color.White;
			this.TeclaVelocDesactivar.Title1Enabled = true;
			this.TeclaVelocDesactivar.Title1Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocDesactivar.Title1Num = -1;
			this.TeclaVelocDesactivar.Title1Text = "V.Desactiv";
			this.TeclaVelocDesactivar.Title1Y = 25;
			this.TeclaVelocDesactivar.UnitColor = System.Drawing.Color.Black;
			this.TeclaVelocDesactivar.UnitFont = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold );
			this.TeclaVelocDesactivar.UnitNum = -1;
			this.TeclaVelocDesactivar.UnitText = "km/h";
			this.TeclaVelocDesactivar.UnitY = 75;
			this.TeclaVelocDesactivar.Click += new System.EventHandler(this.TeclaVelocDesactivar_Click);
			// 
			// MarchaR
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(798, 455);
			this.ControlBox = false;
			this.Controls.Add(this.TeclaVelocDesactivar);
			this.Controls.Add(this.TeclaVelocActivar);
			this.Controls.Add(this.TeclaPredeterminado);
			this.Controls.Add(this.TeclaInvertHeading);
			this.Controls.Add(this.TeclaMarchaModeNormal);
			this.Controls.Add(this.TeclaDistanceToGetDirection);
			this.Controls.Add(this.TeclaFilterLockAlgorithm);
			this.Controls.Add(this.TeclaDistanciaMaxInvertToMarchaF);
			this.Controls.Add(this.TeclaTimeModeManual);
			this.Controls.Add(this.TeclaVolver);
			this.Controls.Add(this.TeclaMarchaModeHeadland);
			this.Name = "MarchaR";
			this.Text = "Amax10SectConfMain.Panel-Marcha_V3.MarchaR";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Replaces each tile's titles and unit with text from the language table, looked up by
		/// number. A number of -1 keeps the designer text; for example, TeclaVelocActivar has both
		/// title numbers at -1, so it keeps "km/h" and "V.Activar". TeclaVolver is a different
		/// control type, so it is skipped.
		/// </summary>
		private void CargaIdioma()
		{
			
			foreach ( Control Cntrl in this.Controls )
			{
				
				if( Cntrl is _TeclaConfIbTdLight.TeclaConfIbTdLight )
				{
					_TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConf = (_TeclaConfIbTdLight.TeclaConfIbTdLight)Cntrl; 

					if(TeclaConf.Title0Num != -1)
					{
						TeclaConf.Title0Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( TeclaConf.Title0Num );
					}
					if(TeclaConf.Title1Num != -1)
					{
						TeclaConf.Title1Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( TeclaConf.Title1Num );
					}
					if(TeclaConf.UnitNum != -1)
					{
						TeclaConf.UnitText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString( TeclaConf.UnitNum );
					}
				}
			}

		}

		/// <summary>
		/// Copies every value from the shared settings object onto the tiles. The speeds are shown
		/// with two decimals, so 3.5 appears as "3.50". If a mode holds neither Automatic nor
		/// Manual, its tile keeps whatever text it already had.
		/// </summary>
		private void CargaInfo()
		{
			TeclaTimeModeManual.Dato = _BackInfoPilot.BackInfoPilot.MarchaR.TimeModeManual.ToString();

			TeclaDistanciaMaxInvertToMarchaF.Dato = _BackInfoPilot.BackInfoPilot.MarchaR.DistanceMaxInvertToMarchaF.ToString();

			TeclaFilterLockAlgorithm.Dato = _BackInfoPilot.BackInfoPilot.MarchaR.FilterLockAlgorithm.ToString();

			TeclaDistanceToGetDirection.Dato = _BackInfoPilot.BackInfoPilot.MarchaR.DistanceToGetDirection.ToString();

			switch( _BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeHeadland1 )
			{
				case _BackInfoPilot.BackInfoPilot.MarchaRModeHeadland.Automatic:
					TeclaMarchaModeHeadland.Dato = "Automatico";
					break;
				case _BackInfoPilot.BackInfoPilot.MarchaRModeHeadland.Manual:
					TeclaMarchaModeHeadland.Dato = "Manual";
					break;
			}

			switch( _BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeNormal1 )
			{
				case _BackInfoPilot.BackInfoPilot.MarchaRModeNormal.Automatic:
					TeclaMarchaModeNormal.Dato = "Automatico";
					break;
				case _BackInfoPilot.BackInfoPilot.MarchaRModeNormal.Manual:
					TeclaMarchaModeNormal.Dato = "Manual";
					break;
			}

			if( _BackInfoPilot.BackInfoPilot.MarchaR.EnableInvertHeading == true)
			{
				TeclaInvertHeading.Dato = IdiomaStrings.SI;
			}
			else
			{
				TeclaInvertHeading.Dato = IdiomaStrings.NO;
			}

			TeclaVelocActivar.Dato = _BackInfoPilot.BackInfoPilot.MarchaR.SpeedToActive.ToString("0.00");

			TeclaVelocDesactivar.Dato = _BackInfoPilot.BackInfoPilot.MarchaR.SpeedToNoActive.ToString("0.00");
		}

		/// <summary>
		/// Flips the headland mode between Automatic and Manual, then redraws all tiles so the new
		/// mode is shown.
		/// </summary>
		private void TeclaMarchaModeHeadland_Click( object sender, System.EventArgs e )
		{
			switch( _BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeHeadland1 )
			{
				case _BackInfoPilot.BackInfoPilot.MarchaRModeHeadland.Automatic:
					_BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeHeadland1 = _BackInfoPilot.BackInfoPilot.MarchaRModeHeadland.Manual;
					break;
				case _BackInfoPilot.BackInfoPilot.MarchaRModeHeadland.Manual:
					_BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeHeadland1 = _BackInfoPilot.BackInfoPilot.MarchaRModeHeadland.Automatic;
					break;
			}

			CargaInfo();
		}

		private void TeclaTimeModeManual_Click( object sender, System.EventArgs e )
		{
			// EditNumber returns true when the user accepts an entry, and the result is read back
			// from Dato. If the text is not a whole number, Convert.ToInt32 throws and a message
			// is shown. In that case the stored setting keeps its previous value.
			if( TeclaTimeModeManual.EditNumber("0123456789,.-", TeclaTimeModeManual.Dato) == true )
			{
				try
				{
					_BackInfoPilot.BackInfoPilot.MarchaR.TimeModeManual = Convert.ToInt32(TeclaTimeModeManual.Dato);
				}
				catch
				{
					MensajesG.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 75, 7);
				}
			}
		}

		private void TeclaDistanciaMaxInvertToMarchaF_Click( object sender, System.EventArgs e )
		{
			if( TeclaDistanciaMaxInvertToMarchaF.EditNumber("0123456789,.-", TeclaDistanciaMaxInvertToMarchaF.Dato) == true )
			{
				try
				{
					_BackInfoPilot.BackInfoPilot.MarchaR.DistanceMaxInvertToMarchaF = Convert.ToInt32(TeclaDistanciaMaxInvertToMarchaF.Dato);
				}
				catch
				{
					MensajesG.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 75, 7);
				}
			}
		}

		private void TeclaFilterLockAlgorithm_Click( object sender, System.EventArgs e )
		{
			if( TeclaFilterLockAlgorithm.EditNumber("0123456789,.-", TeclaFilterLockAlgorithm.Dato) == true )
			{
				try
				{
					_BackInfoPilot.BackInfoPilot.MarchaR.FilterLockAlgorithm = Convert.ToInt32(TeclaFilterLockAlgorithm.Dato);
				}
				catch
				{
					MensajesG.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 75, 7);
				}
			}
		}

		private void TeclaDistanceToGetDirection_Click( object sender, System.EventArgs e )
		{
			if( TeclaDistanceToGetDirection.EditNumber("0123456789,.-", TeclaDistanceToGetDirection.Dato) == true )
			{
				try
				{
					// This setting is parsed as a float, unlike the three integer settings above,
					// so a value with a decimal part such as 0.5 can be accepted here.
					_BackInfoPilot.BackInfoPilot.MarchaR.DistanceToGetDirection = Convert.ToSingle(TeclaDistanceToGetDirection.Dato);
				}
				catch
				{
					MensajesG.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 75, 7);
				}
			}
		}

		private void TeclaMarchaModeNormal_Click( object sender, System.EventArgs e )
		{
			switch( _BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeNormal1 )
			{
				case _BackInfoPilot.BackInfoPilot.MarchaRModeNormal.Automatic:
					_BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeNormal1 = _BackInfoPilot.BackInfoPilot.MarchaRModeNormal.Manual;
					break;
				case _BackInfoPilot.BackInfoPilot.MarchaRModeNormal.Manual:
					_BackInfoPilot.BackInfoPilot.MarchaR.MarchaRModeNormal1 = _BackInfoPilot.BackInfoPilot.MarchaRModeNormal.Automatic;
					break;
			}

			CargaInfo();
		}

		/// <summary>
		/// This is the only place in this form that saves to the registry. ControlBox is false, so
		/// the title bar gives no other way to close the window.
		/// </summary>
		private void volver_Click( object sender, System.EventArgs e )
		{
			_BackInfoPilot.BackInfoPilot.SaveToRegistry( StringTable.ee(1550427150) );
			this.Close();
		}

		private void TeclaInvertHeading_Click( object sender, System.EventArgs e )
		{
			// Toggles the flag, then redraws so the tile shows the SI or NO string.
			_BackInfoPilot.BackInfoPilot.MarchaR.EnableInvertHeading = !_BackInfoPilot.BackInfoPilot.MarchaR.EnableInvertHeading;
			CargaInfo();
		}

		private void TeclaPredeterminado_Click( object sender, System.EventArgs e )
		{
			// If the user declines the yes/no prompt, nothing is reset.
			if( MensajesG.MostrarSiNo(_BackInfoPilot.BackInfoPilot.Idioma, 25, 770) == false )
			{
				return;
			}

			// Restores the defaults on the shared object, then redraws all tiles from it.
			_BackInfoPilot.BackInfoPilot.MarchaR.Default();
			CargaInfo();
		}

		private void TeclaVelocActivar_Click( object sender, System.EventArgs e )
		{
			// The editor starts from the stored speed's default ToString, not from the two-decimal
			// text shown on the tile.
			if( TeclaVelocActivar.EditNumber("0123456789,.-", _BackInfoPilot.BackInfoPilot.MarchaR.SpeedToActive.ToString() ) == true )
			{
				try
				{
					_BackInfoPilot.BackInfoPilot.MarchaR.SpeedToActive = Convert.ToSingle(TeclaVelocActivar.Dato);
				}
				catch
				{
					MensajesG.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 75, 7);
				}
			}
		}

		private void TeclaVelocDesactivar_Click( object sender, System.EventArgs e )
		{
			if( TeclaVelocDesactivar.EditNumber("0123456789,.-", _BackInfoPilot.BackInfoPilot.MarchaR.SpeedToNoActive.ToString() ) == true )
			{
				try
				{
					_BackInfoPilot.BackInfoPilot.MarchaR.SpeedToNoActive = Convert.ToSingle(TeclaVelocDesactivar.Dato);
				}
				catch
				{
					MensajesG.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 75, 7);
				}
			}
		}
		/// <summary>
		/// Static, so the yes and no texts are shared by every MarchaR instance. They are
		/// overwritten each time a MarchaR is constructed.
		/// </summary>
		public class IdiomaStrings
		{
			public static string SI = "";
			public static string NO = "";
		}
	}
}
