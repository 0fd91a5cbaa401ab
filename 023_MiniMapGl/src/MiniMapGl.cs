/*
 * A custom OpenGL control that draws a mini map clipped to its own screen rectangle. On each paint
 * it sets a stencil mask over the control's area, then passes its public position, zoom, GPS and
 * angle fields to the rendering engine. After painting, it switches the stencil test off.
 */
#region

using System.Security.Cryptography;

#endregion

namespace _MiniMapGl
{
    public class MiniMapGl : _OpenGLControl.OpenGLControl
    {
        /// <summary>
        /// Standard OpenGL enum for the stencil test.
        /// </summary>
        private const uint GL_STENCIL_TEST = 0x0B90;

        public bool ToReferenceToGps = false;

        /// <summary>
        /// Offset from the control's top-left corner. At paint time it is converted to screen
        /// coordinates: for example, a left edge of 100 and an X of 20 give 120.
        /// </summary>
        public System.Drawing.Point PositionMachine = new System.Drawing.Point(0, 0);
        public float GpsX;
        public float GpsY;
        public float Angle;

        public float FactorUtm;
        public float ZoomAllScreenStd;
        public float ZoomGrf;


        #region COMPONENT DESIGNER

        public MiniMapGl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MiniMapGl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = StringResolver.Resolve(-2007802688);
            this.ResumeLayout(false);
        }
        #endregion



        #region OVERRIDE

        //-------------------------------------------------------------------------------------------------------------
        //DESENHA UM QUADRO
        //-------------------------------------------------------------------------------------------------------------
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            //ATIVA A MÁSCARA
            _RenderingEngine.RenderingEngine.SetMiniMapStencilMask(_leftInScreen, _topInScreen, Width, Height, 7);

            // The engine takes this flag as an int: 1 when ToReferenceToGps is set, otherwise 0.
            int referenceToGps = 0;
            if (ToReferenceToGps) referenceToGps = 1;


            //DESENHA O OBJETO
            _RenderingEngine.RenderingEngine.RenderMiniMap(referenceToGps,
            _leftInScreen,
            _topInScreen,
            Width,
            Height,
            _leftInScreen + PositionMachine.X,
            _topInScreen + PositionMachine.Y,
            FactorUtm,
            ZoomAllScreenStd,
            ZoomGrf,
            GpsX,
            GpsY,
            Angle);
        }

        protected override void OnPostPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPostPaint(e);
            // Turns the stencil test off after the frame so later drawing is not clipped to the
            // mini-map mask.
            OpenGLES.gl.Disable(GL_STENCIL_TEST);
        }
        #endregion
    }
}
