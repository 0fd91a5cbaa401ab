/*
 * Displays text in an OpenGL-drawn control. The constructor sets default font, colors and empty
 * text, and each paint renders the text across the control's full width and height after the base
 * paint runs.
 */
using System.Drawing;
using System.Windows.Forms;

using _RenderingEngine;
using _OpenGLControl;

namespace _LabelGl
{
    public class LabelGl : OpenGLControl
    {
        public LabelGl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = SolidColor.Black;
            this.FontFamily = "Microsoft Sans Serif";
            this.FontBold = 0;
            this.FontSize = 14f;
            this.ForeColor = SolidColor.White;
            this.Name = "LabelGl";
            this.Text = string.Empty;
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // A new label starts with empty text, so it renders no text until Text is set.
            if (this.Text != null && this.Text != string.Empty)
            {
                this.RenderText(this.FontFamily, this.FontBold, 0, this.FontSize, this.TextAlign, 0, 0, this.Width, this.Height, this.Text, this.ForeColor);
            }
        }

    }
}
