/*
 * Draws a guidance image chosen from a stored distance and sign, mirrored horizontally according
 * to ModeBar and the sign, then writes the distance text and a bottom caption over it.
 * UpdateDrawInfo stores the state and sets Text, and OnPaint reads them on the next paint.
 */
using System;
using _OpenGLControl;
using _RenderingEngine;

namespace _CentroGuideGl
{
	public class CentroGuideGl : OpenGLControl
	{
		public string BkgndImgName0;
		public string BkgndImgNameN;
		public string BkgndImgNameLeft1;
		public string BkgndImgNameLeft2;
		public string BkgndImgNameLeft3;
		public string BkgndImgNameLeft4;
		public string BottomTxtFontFamily;
		public string BottomTxt;
		protected bool isAntennaConnected;
		protected bool isSignAvailable;
		public int CmForLed = 30;
		public bool ModeBar = true;
		public int BottomTxtFontBold = (0 - 1);
		public float BottomTxtFontSize = (0 - 1);
		protected double _distance = (0 - 1);
		protected bool _sign = true;
		public CentroGuideGl()
		{
			InitializeComponent();
		}
		void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = SolidColor.Transparent;
			BkgndImgName0 = StringLookup.Decrypt(2097602138);
			BkgndImgNameN = StringLookup.Decrypt(2097602115);
			BkgndImgNameLeft1 = StringLookup.Decrypt(2097602152);
			BkgndImgNameLeft2 = StringLookup.Decrypt(2097602054);
			BkgndImgNameLeft3 = StringLookup.Decrypt(2097602091);
			BkgndImgNameLeft4 = StringLookup.Decrypt(2097602252);
			BkgndOverColor = new SolidColor(2134917375u);
			BottomTxt = StringLookup.Decrypt(2097602289);
			BottomTxtFontFamily = StringLookup.Decrypt(2097602281);
			BottomTxtFontBold = 0;
			BottomTxtFontSize = 18F;
			FontFamily = StringLookup.Decrypt(2097602185);
			FontBold = 0;
			FontSize = 26F;
			ForeColor = SolidColor.White;
			Name = StringLookup.Decrypt(2097602219);
			Text = StringLookup.Decrypt(2097602391);
			ResumeLayout(false);
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			string r;
			// The sign of _distance is dropped here. For example, 0.75 gives d = 75, and with
			// CmForLed at 30 that gives i = 2.
			int d = (int)Math.Abs(_distance * 100);
			int i = d / CmForLed;
			// With ModeBar on, a true sign means no flip. With ModeBar off, that rule is inverted.
			var flipScale = ModeBar ? _sign ? Flip.None : Flip.Horz : _sign ? Flip.Horz : Flip.None;
			if (!isAntennaConnected || !isSignAvailable)
			{
				r = BkgndImgNameN;
			}
			else
			{
				switch (i)
				{
					case 0:
						// A nonzero d still under CmForLed picks a different image from an exact
						// zero.
						if (d > 0) r = StringLookup.Decrypt(2097602152);
						else r = StringLookup.Decrypt(2097602138);
						break;
					case 1:
						r = StringLookup.Decrypt(2097602378);
						break;
					case 2:
						r = StringLookup.Decrypt(2097602054);
						break;
					case 3:
						r = StringLookup.Decrypt(2097602091);
						break;
					// Every i of 4 or more shares one image.
					default:
						r = StringLookup.Decrypt(2097602252);
						break;
				}
			}
			RenderImage(r, 0F, 0F, Align.LeftTop, flipScale);
			if (null != Text && Text != string.Empty)
			{
				RenderText(FontFamily, FontBold, 0, FontSize, Align.HCenter, 0, 0, Width, Height, Text, ForeColor);
			}
			if (null != BottomTxt && BottomTxt != string.Empty)
			{
				// The caption is shifted down 38 and its height is cut by 38, so it stays inside
				// the control.
				RenderText(BottomTxtFontFamily, BottomTxtFontBold, 0, BottomTxtFontSize, Align.HCenter, 0, 38, Width, Height - 38, BottomTxt, ForeColor);
			}
		}
		public void UpdateDrawInfo(bool isAntennaConnected, bool isSignAvailable, double distance, bool sign)
		{
			this.isAntennaConnected = isAntennaConnected;
			this.isSignAvailable = isSignAvailable;
			_distance = distance;
			_sign = sign;
			Text = distance.ToString(StringLookup.Decrypt(2097602391));
		}
	}
}
