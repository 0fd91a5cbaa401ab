/*
 * Draws a work bar split into coloured sections, with a tractor model on it, using OpenGL ES
 * matrix calls. SectionsUpdateLists takes the section widths, updateLabor lays them out as
 * rectangles across a bar 700 units wide, and resisingTriangles scales those rectangles and the
 * fixed shape tables by anchoLabor * factorCorrection / 1000. DrawMachine then reads the scaled
 * arrays each frame. The section arrays are shared static state sized by NumberSections, so
 * sections must be set before drawing them. The AnchoLabor and FactorCorrection setters rerun both
 * layout steps so the scaled copies stay current.
 */
using System;
using System.Drawing;

using OpenGLES;

using _OpenGL;
using _RenderingEngine;
using TypesPoint;


namespace _MachineGl
{
    public static class MachineGl
    {
        #region Variables
        /// <summary>
        /// Picks the DrawMachine path: true draws each entry of sectionsScaled, false draws the
        /// single cuadradoBarra quad.
        /// </summary>
        public static bool SectionsToUse = true;
        //The number of lines
        static int numberSections;
        //The width of the line section
        static float[] sectionsWidth;
        //The position of the lines section
        static CPointF[,] sectionsPosition;
        //The scaled position of the lines section
        static CPointF[,] sectionsScaled;
        /// <summary>
        /// Working width that every table coordinate is multiplied by, together with
        /// factorCorrection and divided by 1000.
        /// </summary>
        private static float anchoLabor = 20;
        private static float alfaBarra = 1f;
        private static System.Drawing.Color colorBarraA = System.Drawing.Color.Green;
        private static System.Drawing.Color colorBarraB = System.Drawing.Color.GreenYellow;
        private static float alfaTractor = 0.8f;
        private static System.Drawing.Color colorTractor = System.Drawing.Color.Navy;
        private static float alfaTriangle = 0.8f;
        private static System.Drawing.Color colorTriangle = System.Drawing.Color.White;
        /// <summary>
        /// With the default width of 20 the scale is 20 * 1.428 / 1000 = 0.02856, so the 700-unit
        /// bar becomes about 19.99 units wide, close to anchoLabor itself.
        /// </summary>
        private static float factorCorrection = 1.428f;

        //A little triangle on the right side
        private static CPointF[] tablaTrianguloNew = {
            new CPointF( -70, 430),
            new CPointF( -70, 390),
            new CPointF( -50, 430),
            new CPointF( -50, 390)};

        //A little triangle on the left side
        private static CPointF[] tablaTriangulo2New = {
            new CPointF( 70, 430),
            new CPointF( 70, 390),
            new CPointF( 50, 430),
            new CPointF( 50, 390)};


        /// <summary>
        /// Each quad table lists its corners as left-top, left-bottom, right-top, right-bottom, the
        /// same order updateLabor uses for section corners.
        /// </summary>
        private static CPointF[] tablaCuadradoNew = {
            new CPointF( -40, 450),
            new CPointF( -40, 330),
            new CPointF( 40, 450),
            new CPointF( 40, 330)};

        private static CPointF[] tablaCuadradoSuperiorNew = {
            new CPointF( -40, 320),
            new CPointF( -85, 300),
            new CPointF( 40, 320),
            new CPointF( 85, 300)};

        private static CPointF[] tablaCuadradoEspejoNew = {
            new CPointF( -85, 290),
            new CPointF( -85, 140),
            new CPointF( 85, 290),
            new CPointF( 85, 140)};

        private static CPointF[] tablaCuadradoParabrisasNew = {
            new CPointF( -145, 265),
            new CPointF( -145, 165),
            new CPointF( -95, 265),
            new CPointF( -95, 165)};

        private static CPointF[] tablaCuadradoParabrisas2New = {
            new CPointF( 145, 265),
            new CPointF( 145, 165),
            new CPointF( 95, 265),
            new CPointF( 95, 165)};

        /// <summary>
        /// This shape has three points, so its working array cuadradoTriangulo is also sized three;
        /// resisingTriangles loops over each table's length and writes into the matching array.
        /// </summary>
        private static CPointF[] tablaCuadradoTrianguloNew = {
            new CPointF( 0, 140),
            new CPointF( -115, 40),
            new CPointF( 115, 40)};

        //The bar
        private static CPointF[] tablaCuadradoBarraNew = {
            new CPointF( -350, 30),
            new CPointF( -350, 0),
            new CPointF( 350, 30),
            new CPointF( 350, 0)};

        //The reshaping of the triangle
        private static CPointF[] triangulo = new CPointF[4];
        /// <summary>
        /// Working arrays hold the scaled copies written by resisingTriangles and must be at least
        /// as long as their source tables.
        /// </summary>
        private static CPointF[] triangulo2 = new CPointF[4];
        private static CPointF[] cuadrado = new CPointF[4];
        private static CPointF[] cuadradoSuperior = new CPointF[4];
        private static CPointF[] cuadradoEspejo = new CPointF[4];
        private static CPointF[] cuadradoParabrisas = new CPointF[4];
        private static CPointF[] cuadradoParabrisas2 = new CPointF[4];
        private static CPointF[] cuadradoTriangulo = new CPointF[3];
        private static CPointF[] cuadradoBarra = new CPointF[4];
        //The counly variable to get the position of the tractor
        private static Point position;
        #endregion
        //Initiate the variables
        private static int NumberSections
        {
            get { return numberSections; }
            // Setting this reallocates all three section arrays, which discards every width and
            // corner computed before.
            set
            {
                numberSections = value;
                // Counts above 16 are clamped, so a caller asking for 20 sections gets 16 and only
                // the first 16 widths are read.
                if (numberSections > 16)
                    numberSections = 16;
                // A negative count makes these allocations throw, and SectionsUpdateLists assigns
                // the count before its try block, so that exception reaches the caller.
                sectionsWidth = new float[numberSections];
                sectionsPosition = new CPointF[numberSections, 4];
                sectionsScaled = new CPointF[numberSections, 4];
            }
        }
        public static void SectionsUpdateLists(int count, float[] sectionsLength)
        {
            // Sizes the arrays first because the copy loop, updateLabor and resisingTriangles all
            // index them up to numberSections.
            NumberSections = count;
            // Any exception in the copy or the two recompute steps, for example sectionsLength
            // being shorter than the clamped count, is swallowed and the later steps do not run.
            try
            {
                for (int i = 0; i < numberSections; i++)
                {
                    sectionsWidth[i] = sectionsLength[i];
                }
                // Layout must run before scaling because resisingTriangles reads sectionsPosition.
                updateLabor();
                resisingTriangles();
            }
            catch { }
        }
        //Code to determin the section distribution
        private static void updateLabor()
        {
            int i;
            float auxX;
            float totalWidth = 0;
            int j;
            // Each width becomes its share of the total so the sections together span exactly the
            // whole bar.
            float[] vectorWidth = new float[numberSections];
            float pasaAux;

            for (j = 0; j < numberSections; j++)
            {
                // If all widths are zero the divisions below are 0/0, which for float gives NaN
                // instead of throwing.
                totalWidth += sectionsWidth[j];
            }
            for (int x = 0; x < numberSections; x++)
            {
                vectorWidth[x] = sectionsWidth[x] / totalWidth;
            }
            // auxX is the running start of the current section as a fraction from 0 to 1; pasaAux
            // is its end.
            auxX = 0;
            for (i = 0; i < numberSections; i++)
            {
                pasaAux = auxX + vectorWidth[i];
                //Create the first point
                sectionsPosition[i, 0].X = auxX * 700 - 350;
                // Y is 30 for the top corners and 0 for the bottom corners, the same height as the
                // single bar.
                sectionsPosition[i, 0].Y = 30;
                //Create the second point
                sectionsPosition[i, 1].X = auxX * 700 - 350;
                sectionsPosition[i, 1].Y = 0;
                //Create the third point
                sectionsPosition[i, 2].X = pasaAux * 700 - 350;
                sectionsPosition[i, 2].Y = 30;
                //Create the fourth point
                sectionsPosition[i, 3].X = pasaAux* 700 - 350;
                sectionsPosition[i, 3].Y = 0;
                auxX += vectorWidth[i];
            }
        }
        //Public function to trigger the drawing of the machine
        public static void DrawMachine(float x, float y, float anguloBar, float anguloTractor)
        {
            //Save the matrix
            gl.PushMatrix();
            // Moves to the machine position, with x negated on the X axis and y placed on the Z
            // axis, then turns the bar about the vertical Y axis.
            gl.Translatef(-x, 0, y);
            gl.Rotatef(-anguloBar, 0, 1, 0);
            //the bar is always at the same position
            if (!SectionsToUse)
            {
                //Contain
                gl.PushMatrix();
                //Resize the Object
                OpenGl.Set2DTo3DMatrix();
                //Draw the line
                OpenGl.DibujarPoligono(cuadradoBarra, colorBarraA, alfaBarra);
                //Free
                gl.PopMatrix();
            }
            else
            {
                // The inner push keeps the 2D-to-3D transform from Set2DTo3DMatrix away from the
                // tractor, which is drawn after the pop.
                gl.PushMatrix();
                //Resize the Object
                OpenGl.Set2DTo3DMatrix();
                for (int i = 0; i < NumberSections; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // cuadradoBarra is reused as a scratch buffer, so after this loop it holds
                        // the last section's corners until resisingTriangles refills it from
                        // tablaCuadradoBarraNew.
                        cuadradoBarra[j] = sectionsScaled[i, j];
                    }
                    //If its even draw one color
                    if (i % 2 == 0)
                    {
                        // Even sections 0, 2 and 4 use colour A and odd sections 1 and 3 use
                        // colour B, so neighbouring sections always differ.
                        OpenGl.DibujarPoligono(cuadradoBarra, colorBarraA, alfaBarra);
                    }
                    //If its odd, draw another color
                    else
                    {
                        OpenGl.DibujarPoligono(cuadradoBarra, colorBarraB, alfaBarra);
                    }
                }
                gl.PopMatrix();
            }
            //Set the height of the tractor
            gl.Translatef(0, 0, 5);
            // The offset of 5 is applied in the bar-rotated frame. Undoing anguloBar here and then
            // applying -anguloTractor leaves the tractor turned by its own angle only, not by the
            // sum of both.
            gl.Rotatef(anguloBar, 0, 1, 0);
            gl.Rotatef(-anguloTractor, 0, 1, 0);
            RenderingEngine.RenderTractor();
            // Matches the PushMatrix at the start, so the caller's matrix is restored after
            // drawing.
            gl.PopMatrix();
        }
        //The function to load the tractor
        public static void LoadMachine()
        {
            // Loads the model that RenderTractor draws; DrawMachine assumes this has already run.
            RenderingEngine.LoadTractorModelFromRes(Resources.Resources3D_TractorDeFrente);
        }
        //Resize the triangles
        private static void resisingTriangles()
        {
            for (int j = 0; j < tablaTrianguloNew.Length; j++)
            {
                // Every table uses the same multiplier, anchoLabor * factorCorrection / 1000, so
                // the shapes keep their proportions relative to the bar.
                triangulo[j].X = tablaTrianguloNew[j].X * anchoLabor * factorCorrection / 1000;
                triangulo[j].Y = tablaTrianguloNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaTriangulo2New.Length; j++)
            {
                triangulo2[j].X = tablaTriangulo2New[j].X * anchoLabor * factorCorrection / 1000;
                triangulo2[j].Y = tablaTriangulo2New[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoNew.Length; j++)
            {
                cuadrado[j].X = tablaCuadradoNew[j].X * anchoLabor * factorCorrection / 1000;
                cuadrado[j].Y = tablaCuadradoNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoSuperiorNew.Length; j++)
            {
                cuadradoSuperior[j].X = tablaCuadradoSuperiorNew[j].X * anchoLabor * factorCorrection / 1000;
                cuadradoSuperior[j].Y = tablaCuadradoSuperiorNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoEspejoNew.Length; j++)
            {
                cuadradoEspejo[j].X = tablaCuadradoEspejoNew[j].X * anchoLabor * factorCorrection / 1000;
                cuadradoEspejo[j].Y = tablaCuadradoEspejoNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoParabrisasNew.Length; j++)
            {
                cuadradoParabrisas[j].X = tablaCuadradoParabrisasNew[j].X * anchoLabor * factorCorrection / 1000;
                cuadradoParabrisas[j].Y = tablaCuadradoParabrisasNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoParabrisas2New.Length; j++)
            {
                cuadradoParabrisas2[j].X = tablaCuadradoParabrisas2New[j].X * anchoLabor * factorCorrection / 1000;
                cuadradoParabrisas2[j].Y = tablaCuadradoParabrisas2New[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoTrianguloNew.Length; j++)
            {
                cuadradoTriangulo[j].X = tablaCuadradoTrianguloNew[j].X * anchoLabor * factorCorrection / 1000;
                cuadradoTriangulo[j].Y = tablaCuadradoTrianguloNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int j = 0; j < tablaCuadradoBarraNew.Length; j++)
            {
                cuadradoBarra[j].X = tablaCuadradoBarraNew[j].X * anchoLabor * factorCorrection / 1000;
                cuadradoBarra[j].Y = tablaCuadradoBarraNew[j].Y * anchoLabor * factorCorrection / 1000;
            }

            // Section corners are scaled last using the current NumberSections; if no sections
            // were set this loop does nothing.
            for (int i = 0; i < NumberSections; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    sectionsScaled[i, j].X = sectionsPosition[i, j].X * anchoLabor * factorCorrection / 1000;
                    sectionsScaled[i, j].Y = sectionsPosition[i, j].Y * anchoLabor * factorCorrection / 1000;
                }
            }
        }
        #region Properties
        //Position of the machine
        public static Point PositionMachine
        {
            get { return position; }
            set { position = value; }
        }
        //Width
        public static float AnchoLabor
        {
            get { return anchoLabor; }
            // Changing the width rescales every shape immediately, so the next DrawMachine call
            // uses the new size without another call to SectionsUpdateLists.
            set { anchoLabor = value;
            updateLabor();
            resisingTriangles(); }
        }
        //Alpha bar
        public static float AlfaBar
        {
            get { return alfaBarra; }
            set { alfaBarra = value; }
        }
        //Bar Color A
        public static System.Drawing.Color ColorBarA
        {
            get { return colorBarraA; }
            set { colorBarraA = value; }
        }
        //Bar Color B
        public static System.Drawing.Color ColorBarB
        {
            get { return colorBarraB; }
            set { colorBarraB = value; }
        }
        //alpha tractor
        public static float AlfaTractor
        {
            get { return alfaTractor; }
            set { alfaTractor = value; }
        }
        //Color tractor
        public static System.Drawing.Color ColorTractor
        {
            get { return colorTractor; }
            set { colorTractor = value; }
        }
        //Alpha little triangle
        public static float AlfaTriangle
        {
            get { return alfaTriangle; }
            set { alfaTriangle = value; }
        }
        //Little triangle color
        public static System.Drawing.Color ColorTriangle
        {
            get { return colorTriangle; }
            set { colorTriangle = value; }
        }
        //Factor correction
        public static float FactorCorrection
        {
            get { return factorCorrection; }
            // Also part of the scale multiplier, so it triggers the same layout and rescale as
            // AnchoLabor.
            set { factorCorrection = value;
            updateLabor();
            resisingTriangles(); }
        }
        #endregion
    }
}
