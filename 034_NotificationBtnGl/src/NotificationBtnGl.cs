/*
 * Paints a button on the OpenGL control: a fixed image anchored at the top-left, then any
 * non-empty Text drawn over it.
 */
using System.Drawing;
using System.Windows.Forms;
using _OpenGLControl;
using _RenderingEngine;

namespace _NotificationBtnGl
{
    public class NotificationBtnGl : OpenGLControl
    {
        public NotificationBtnGl() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = SolidColor.Transparent;
            this.FontFamily = "Segoe UI";
            this.FontBold = 0;
            this.FontSize = 12f;
            this.ForeColor = new SolidColor(0xFF_F3_92_00);
            this.Name = "NotificationBtnGl";
            this.Text = string.Empty;
            this.ResumeLayout( false );
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint( e );
            // Render notification bg image
            this.RenderImage( "LOB_Notification_Bg.png", 9f, 5f, Align.Left | Align.Top );
            // Render button text
            if (Text != null && Text != string.Empty)
            {
                // The text box starts 38 pixels in and fills the remaining width, so for Width 200
                // the text centers within x 38 to 200.
                this.RenderText( FontFamily, FontBold, 0, FontSize, Align.Center | Align.VCenter, 38, 0, Width-38, Height, Text, ForeColor );
            }
        }
    }
}
