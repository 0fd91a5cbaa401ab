/*
 * Draws an optional icon and a line of text as one horizontally centred group on an OpenGL-backed
 * control, with a fixed gap between them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _KeyIconTextGl
{
    public class KeyIconTextGL : _OpenGLControl.OpenGLControl
    {
        public string IconImgName = null;
        public int MarginIconText = 15;

        public KeyIconTextGL()
        {                        
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Dpi;

            this.BackColor = _RenderingEngine.SolidColor.Transparent;

            this.BkgndOverColor = new _RenderingEngine.SolidColor(0x7F4040FFu);
            this.BkgndImgName = null;
            this.IconImgName = null;
            this.FontFamily = "Segoe UI";
            this.FontBold = 0;
            this.FontSize = 24f;
            this.Text = "SAMPLE";

            this.Name = "KeyIconTextGL";
            this.Size = new Size(400, 84);
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Size IconSz = this.GetImageSize(IconImgName);
            Size TxtSz = this.GetTextSize(this.FontFamily, this.FontBold, 0, this.FontSize, this.Text);

            int WidthContent = IconSz.Width + this.MarginIconText + TxtSz.Width;
            // With a 400-wide control, a 32-wide icon, a margin of 15 and 200-wide text, the
            // content is 247 wide and starts at (400 - 247) / 2 = 76.
            int LeftContent = (this.Width - WidthContent) / 2;
            if ((IconImgName != null) && (IconImgName != String.Empty))
            {
                RenderImage(IconImgName, LeftContent, Height / 2, _RenderingEngine.Align.Left | _RenderingEngine.Align.VCenter, _RenderingEngine.Flip.None);
            }

            if ((Text != null) && (Text != String.Empty))
            {
                // The text starts after the icon width plus the margin, in a box 84 high from the
                // top, matching the default control height.
                RenderText(this.FontFamily, this.FontBold, 0, this.FontSize, _RenderingEngine.Align.VCenter | _RenderingEngine.Align.Left,
                    LeftContent + IconSz.Width + MarginIconText, 0,
                    TxtSz.Width, 84, Text, this.ForeColor);
            }
        }            
    }
}
