using System;
using System.Collections.Generic;
using OpenGLES;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TypesPoint;
using _GeometryGuaja;
using System.Drawing;
using System.IO;



namespace _OpenGL
{
    /// <summary>
    /// Encapsula los llamados a OpenGL
    /// </summary>
    public static class OpenGl
    {
        /// <summary>
        /// This returns the native device context for a window handle from the Windows CE core
        /// library.
        /// </summary>
        [DllImport("coredll")] extern static IntPtr GetDC(IntPtr hWnd); //Dispositivo de la ventana, tomado de dll externa (coredll.dll)
        /// <summary>
        /// Color de fondo de la vista que será procesado por OpenGL
        /// </summary>
        public static Color colorFondo = Color.White;
        /// <summary>
        /// Establece la bisagrta de giro de la maquina. Para reducir las unidades a rotar del objeto 3D. Permite proveer un giro sobre un centro diferente al objeto 3D.
        /// </summary>
        public static float OffsetMachineY = -7;
        /// <summary>
        /// These EGL handles are shared by every drawing call. OpenGlAux must fill them before any
        /// Prepare, draw or Release call.
        /// </summary>
        private static EGLDisplay mDisplay; //Display de OpenGL asociado con la ventana
        /// <summary>
        /// ChooseConfig returns at most ten matching configs, and only the first is ever used.
        /// </summary>
        private static EGLConfig[] mConfigs = new EGLConfig[10]; //Define la configuración de la vista OpenLG
        private static EGLSurface mSurface; //Superficie de actividad asociada con la ventana
        private static EGLContext mContext; //Contexto de la ventana ventana asociada con OpeiGL
        /// <summary>
        /// The texture coordinates follow the same strip order as the text quad in DibujarTexto.
        /// The v values are flipped so the bitmap's top row lands on the quad's top edge.
        /// </summary>
        private static float[] TexCoord = new float[]{
				 0.0f, 1f,
				 1.0f, 1f,
				0.0f,  0.0f,
				 1.0f, 0.0f}; //Coordenadas de textura del cuadro de texto
        /// <summary>
        /// Libera OpenGl
        /// </summary>
        public static void Release()
        {
            // The context is made current first so that destroying the surface and context works
            // on this thread's state.
            egl.MakeCurrent(mDisplay, mSurface, mSurface, mContext);

            egl.DestroySurface(mDisplay, mSurface);
            egl.DestroyContext(mDisplay, mContext);


            egl.ReleaseThread();
            // After Terminate the handles are no longer usable, so OpenGlAux must run again before
            // drawing.
            egl.Terminate(mDisplay);
        }
        /// <summary>
        /// Prepara el dibujo sobre OpenGL. Siempre es loa primero a ejecutar antes de un dibujar el cuadro
        /// </summary>
        public static void PrepareRender()
        {
            // Binding the context must come before any gl call in the frame, or that state lands
            // in no context.
            egl.MakeCurrent(mDisplay, mSurface, mSurface, mContext);
            // The viewport is fixed to this pixel size no matter what size the form is.
            EstablecerTamañoPantalla(0, 0, 1026, 793); //Valores de ventana al cual se le aplica OpenGlES
            // The offset is reset on every frame, so changes made between frames do not last.
            OffsetMachineY = -7;//Redefinil el desplazamiento de la maquina (-7)
            //Inicializar Opengl
            gl.ClearColor((float)(colorFondo.R / 255.999), (float)(colorFondo.G / 255.999), (float)(colorFondo.B / 255.999), 1f); //Color del fondo en formato RGB
            // The stencil clear value is set, but the clear mask below decides whether the stencil
            // buffer is actually cleared.
            gl.ClearStencil(0);

            // The alpha blend set here is the default that DibujarTexto restores after it changes
            // the blend function.
            gl.BlendFunc(770, 771); //Transparencia en las texturas
            gl.Enable(3042); //Activa mezclador
            gl.DepthFunc(515); //Activa prueba de profundidad 3D
            gl.Hint(3152, 4354); //Activa sombreado liso
            // This clears the color and depth buffers before the first draw of the frame.
            gl.Clear(17664); //Color de fondo y limpa el z-buffer
        }
        /// <summary>
        /// Cierra Opengl. Siempre es lo ultimo a ejecutar en el dibujado.
        /// </summary>
        public static void CloseModelView()
        {
            // The frame is presented first, and then the back buffer is cleared so it is ready for
            // the next frame.
            egl.SwapBuffers(mDisplay, mSurface);
            gl.Clear(17664); //Color de fondo y limpa el z-buffer
        }
        /// <summary>
        /// Mueve la cámara a un punto determinado y con unto angulo determinado
        /// </summary>
        /// <param name="X">Coordenada X de la cámara al desplazar o rotar</param>
        /// <param name="Y">Coordenada Y de la cámara al desplazar o rotar</param>
        /// <param name="Z">Coordenada Z de la cámara al desplazar o rotar</param>
        /// <param name="Angle">Angulo horizontal en relación dek objeto 3D</param>
        /// <param name="cameraHorzAngle">Angulo horizontal de la cámara de 0 a 360</param>
        /// <param name="cameraVertAngle">Angulo vertucal de la rámara de 0 a 180</param>
        public static void MoveCamara(float X, float Y, float Z, float Angle, float cameraHorzAngle, float cameraVertAngle)
        {
            //establece el volumen de recorte
            gl.MatrixMode(5889/*GL_PROJECTION*/); //Activa matriz de projeccion
            // The projection is rebuilt on every call with a 25° view, 4:3 aspect, near plane 1
            // and far plane 900.
            gl.LoadIdentity(); //Inicializa matriz
            Util.setPerspectiva(25f, 1.3333334f, 1f, 900f); //Definire la perspectiva de vision 3D

            //prepara vista de modelado
            gl.MatrixMode(5888);

            // The model-view matrix is reset, so all camera and object transforms start over on
            // every call.
            gl.LoadIdentity();
            gl.Translatef(0, -8, 0);

            // position a camera
            // Matrix 4x4 positioning.
            //(1f) mover la cámara (x,y,z) en alguna dirección (0f posicion inicial) donde 1.0 es un punto hacia arriba desde el origen,
            // equivalente a mover la cámara hacia arriba - (1f) Rotar sobre un eje (0f inicial, sin rotar) donde 1.0, rota sobre eje x
            double[] cameraPos = new double[3];
            // Z acts as the distance from the origin, and the vertical angle moves the eye over
            // the Y/Z plane. At 90° the eye sits at (0, 0, Z).
            double angRad = cameraVertAngle * 3.141592 / 180;
            double[] cameraEye = new double[] { 0, Z * System.Math.Cos(angRad), Z * System.Math.Sin(angRad) };
            // This point is 0.2 rad further along the same circle. It is passed as the third
            // SetLookAtMatrix argument, which is used as the up vector and normalized in place.
            double[] cameraFocusPoint = new double[] { 0, Z * System.Math.Cos(angRad + 0.2), Z * System.Math.Sin(angRad + 0.2) };
            // The origin is the look-at target.
            SetLookAtMatrix(cameraEye, cameraPos, cameraFocusPoint);
            // The horizontal turn applies after the look-at, so it spins the scene around the
            // vertical axis in view space.
            gl.Rotatef(cameraHorzAngle, 0, 1, 0); //rota eje vertical de la cámara

            gl.Translatef(0.0f, 0.0f, -5); //ubica objeto a profundidad de vision, al tras de las coordenadas de la cámara
            gl.Rotatef(Angle, 0, 1, 0); //angulo de objeto 3D, si es 0, el objeto 3D estará sobre el eje x

            // The Y argument moves along -Z, because the drawing plane is mapped onto the ground
            // plane.
            gl.Translatef(X, 0.0f, -Y); //ubica objeto 3D a las coordenadas deseadas
        }
        /// <summary>
        /// Dibuja un poligon (contorno cerrado con número de puntos variable, a n número de puntos) 
        /// </summary>
        /// <param name="Poly">Array de puntos en 2d (x,y), ejem: [P1-1x,P1-1y,P1-2x,P1-2y,P1-3x,P1-3y,P1-nx,P1-ny]</param>
        /// <param name="color">Color del poligono</param>
        public unsafe static void DibujarPoligono(CPointF[] Poly, System.Drawing.Color color, float Alfa)
        {
            // Each 2D point becomes x, y, 0, so a point count of n gives 3n floats and 4n color
            // floats.
            float[] Points = new float[Poly.Length * 3];
            float[] colors = new float[Poly.Length * 4];
            int count1 = 0, count2 = 0;

            // All vertices get the same color. The /255.999 step keeps a channel value of 255 just
            // under 1.0.
            for (int i = 0; i < Poly.Length; i++)
            {
                //Rellenamos las coordenadas (x,y)
                Points[count1] = Poly[i].X;
                Points[count1 + 1] = Poly[i].Y;
                Points[count1 + 2] = 0f;
                count1 += 3;

                //Colores del cuadrado
                colors[count2] = (float)(color.R / 255.999);
                colors[count2 + 1] = (float)(color.G / 255.999);
                colors[count2 + 2] = (float)(color.B / 255.999);
                colors[count2 + 3] = Alfa;
                count2 += 4;
            }

            // An empty input skips drawing, because taking &Points[0] on an empty array would
            // throw.
            if (Points.Length > 0)
            {
                // The arrays stay pinned only inside this block, and DrawArrays reads them inside
                // it, so the pointers stay valid.
                fixed (float* _Points = &Points[0], _colors = &colors[0])
                {
                    gl.EnableClientState(32884 /*GL_VERTEX_ARRAY*/ );
                    gl.VertexPointer(3, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_Points);

                    gl.EnableClientState(32886 /*GL_COLOR_ARRAY*/);
                    gl.ColorPointer(4, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_colors);

                    // The points are drawn as a triangle strip, not a fan. Points must be listed
                    // in strip order, and fewer than three draw nothing.
                    gl.DrawArrays(5 /*GL_TRIANGLE_STRIP*/ , 0, Points.Length / 3);

                    // Both client states are turned off so that later draws, such as the text, do
                    // not read these pointers.
                    gl.DisableClientState(32884 /*GL_VERTEX_ARRAY*/);
                    gl.DisableClientState(32886 /*GL_COLOR_ARRAY*/);

                    gl.Flush();
                }
            }
        }
        /// <summary>
        /// Dibuja una o n líneas a partir de un array de puntos en el espacio
        /// </summary>
        /// <param name="puntos">Array de puntos por donde pasará la línea</param>
        /// <param name="color">Color de la línea</param>
        public unsafe static void DibujarLinea(CPointF[] puntos, System.Drawing.Color color, float Alfa)
        {
            // The layout matches DibujarPoligono: n points give 3n position floats and 4n color
            // floats.
            float[] Points = new float[puntos.Length * 3];
            float[] colors = new float[puntos.Length * 4];
            int count1 = 0, count2 = 0;

            for (int i = 0; i < puntos.Length; i++)
            {
                //Rellenamos las coordenadas (x,y)
                Points[count1] = puntos[i].X;
                Points[count1 + 1] = puntos[i].Y;
                Points[count1 + 2] = 0f;
                count1 += 3;

                //Colores del cuadrado
                colors[count2] = (float)(color.R / 255.999);
                colors[count2 + 1] = (float)(color.G / 255.999);
                colors[count2 + 2] = (float)(color.B / 255.999);
                colors[count2 + 3] = Alfa;
                count2 += 4;

            }

            // Empty input skips the pinning and the draw.
            if (Points.Length > 0)
            {
                fixed (float* _Points = &Points[0], _colors = &colors[0])
                {
                    gl.EnableClientState(32884 /*GL_VERTEX_ARRAY*/ );
                    gl.VertexPointer(3, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_Points);

                    gl.EnableClientState(32886 /*GL_COLOR_ARRAY*/);
                    gl.ColorPointer(4, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_colors);

                    // A line strip joins consecutive points, and a single point draws nothing.
                    // Width comes from the current GL line width.
                    gl.DrawArrays(3 /*GL_LINE_STRIP*/, 0, Points.Length / 3);

                    gl.DisableClientState(32884 /*GL_VERTEX_ARRAY*/);
                    gl.DisableClientState(32886 /*GL_COLOR_ARRAY*/);


                    gl.Flush();
                }
            }
        }
        /// <summary>
        /// Dibuja una línea, pero como poligono. Indispenbsable para lineas con ancho > 1, ya que OpenGLES no permite por defecto lineas de ancho > 1.
        /// </summary>
        /// <param name="Points">Array de puntos</param>
        /// <param name="color">Color de la línea</param>
        /// <param name="Width">Ancho de la línea</param>
        /// <param name="Alfa">Grado de transparencia</param>
        public unsafe static void DrawLineAsPolygone(CPointF[] Points, System.Drawing.Color color, float Width, float Alfa)
        {
            // At least two points are needed to form a segment, otherwise nothing is drawn.
            if (Points.Length > 1)
            {
                List<CPointF> Polly = new List<CPointF>();

                for (int i = 0; i < Points.Length - 1; i++)
                {
                    CPointF pn1, pn2;
                    // The angle of segment i gives the sideways offset for its end points.
                    float BestAngle =
                        _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(Points[i], Points[i + 1]);
                    // Only the first point gets its own pair. After that, each segment adds the
                    // pair at its far end, so n points give 2n vertices.
                    if (i == 0)
                    {
                        // The offsets run half the width to each side along the perpendicular, at
                        // -90° and +90° from the segment.
                        pn1 = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(Points[0],
                            BestAngle - (float)Math.PI / 2, Width / 2);
                        pn2 = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(Points[0],
                            BestAngle + (float)Math.PI / 2, Width / 2);
                        Polly.Add(pn1);
                        Polly.Add(pn2);
                    }
                    // An inner joint uses the angle of the segment that ends there, so the next
                    // segment starts from the same pair.
                    pn1 = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(Points[i + 1],
                        BestAngle - (float)Math.PI / 2, Width / 2);
                    pn2 = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(Points[i + 1],
                        BestAngle + (float)Math.PI / 2, Width / 2);
                    // The pairs always go in the order -90° then +90°. This alternation is what
                    // lets the triangle strip cover each segment as a quad. For example, 3 points
                    // give 6 vertices and 4 triangles.
                    Polly.Add(pn1);
                    Polly.Add(pn2);
                }
                float[] Points2 = new float[Polly.Count * 3];
                float[] colors2 = new float[Polly.Count * 4];
                int count1 = 0, count2 = 0;

                for (int i = 0; i < Polly.Count; i++)
                {
                    //Rellenamos las coordenadas (x,y)
                    Points2[count1] = Polly[i].X;
                    Points2[count1 + 1] = Polly[i].Y;
                    Points2[count1 + 2] = 0f;
                    count1 += 3;

                    //Colores del cuadrado
                    colors2[count2] = (float)(color.R / 255.999);
                    colors2[count2 + 1] = (float)(color.G / 255.999);
                    colors2[count2 + 2] = (float)(color.B / 255.999);
                    colors2[count2 + 3] = Alfa;
                    count2 += 4;
                }

                if (Points2.Length > 0)
                {
                    // Pinning both arrays keeps them in place while DrawArrays reads them.
                    fixed (float* _Points2 = &Points2[0])
                    {
                        fixed (float* _colors2 = &colors2[0])
                        {
                            gl.EnableClientState(32884 /*GL_VERTEX_ARRAY*/ );
                            gl.VertexPointer(3, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_Points2);

                            gl.EnableClientState(32886 /*GL_COLOR_ARRAY*/);
                            gl.ColorPointer(4, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_colors2);

                            gl.DrawArrays(5 /*GL_TRIANGLE_STRIP*/ , 0, Points2.Length / 3);

                            gl.DisableClientState(32884 /*GL_VERTEX_ARRAY*/);
                            gl.DisableClientState(32886 /*GL_COLOR_ARRAY*/);
                            gl.Flush();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Dibuja en OpenGL sobre un canvas provisto por el formulario indicado
        /// </summary>
        /// <param name="vista">Formulario/vista de windows forms, donde se dibujará OpenGL</param>
        public static void OpenGlAux(Form vista)
        {
            //Asocia Opengl a la ventana (formulario) indicada
            mDisplay = egl.GetDisplay(new EGLNativeDisplayType(vista));

            //Inicializa Opengl
            int _MajorVers, _MinorVers;
            // Initialize must succeed on the display before ChooseConfig can be used.
            egl.Initialize(mDisplay, out _MajorVers, out _MinorVers);
            //Carga los atributos de Opengl
            int[] atributos = Util.getAtributosOpenGL();
            int a;
            // This throws if no config matches the attribute list.
            if (!egl.ChooseConfig(mDisplay, atributos, mConfigs, mConfigs.Length, out a) || a < 1)
            {
                throw new InvalidOperationException("No ES config found");
            }

            // The surface is tied to the form's native handle, so the form must already be
            // created.
            mSurface = egl.CreateWindowSurface(mDisplay, mConfigs[0], vista.Handle, null);
            // EGLContext.None means the new context shares no objects with any other context.
            mContext = egl.CreateContext(mDisplay, mConfigs[0], EGLContext.None, null);
        }
        /// <summary>
        /// Redimensiona las dimensiones del espacio 3D (espacio 2D respecto a vista del formulario)
        /// </summary>
        /// <param name="inicioX">Cordenada x de inicio</param>
        /// <param name="inicioY">Cordenada y de inicio</param>
        /// <param name="Ancho">Ancho respecto a la cordenada x</param>
        /// <param name="Alto">Alto respecto a la cordenada y</param>
        public unsafe static void EstablecerTamañoPantalla(int inicioX, int inicioY, int Ancho, int Alto)
        {
            int cull;
            // The value read here is not used, and only the viewport call changes state.
            gl.GetIntegerv(34018, &cull);
            gl.Viewport(inicioX, inicioY, Ancho, Alto);
        }
        /// <summary>
        /// Dibuja texto
        /// </summary>
        /// <param name="texto">Texto a pintar</param>
        /// <param name="fuente">Fuente a aplicar en la letra</param>
        public unsafe static void DibujarTexto(string texto, Font fuente)
        {
            // The bitmap is a fixed 25x30, so longer text or larger fonts are clipped.
            Bitmap canvas = new Bitmap(25, 30);  //Lienzo de letra es 25 pixels de ancho x 30 alto
            Graphics grafo = Graphics.FromImage(canvas); //Instancia lienzo de letra
            grafo.Clear(Color.White);//El fondo del lienzo de letra es blanco
            // The font is cloned and the clone is disposed below, so the caller's Font is not
            // disposed here.
            Font fnt = (Font)fuente.Clone();
            grafo.DrawString(texto, fnt, new SolidBrush(Color.Black), 0, 0);//Dibujar la letra en el lienzo de letra
            // The measured size is not used later in this method.
            SizeF tefi = grafo.MeasureString(texto, fuente);
            fnt.Dispose();grafo.Dispose(); //Destruye grafo y fuente
            Texture texture;
            using (MemoryStream mem = new MemoryStream())
            {
                canvas.Save(mem,System.Drawing.Imaging.ImageFormat.Bmp); //Guarda lienzo de letra, como bitmap en memoria mem virtual.
                //Persistir en memoria mem para poder luego ser transferido, en el formato de memoria necesario por opengl
                texture = Texture.LoadStream(mem,true); //Cargar bitmap de memoria en un materia de transporte de OpenGL (Texture)
            }
            // This is a 10x3 quad in strip order: bottom-left, bottom-right, top-left, top-right.
            // It lines up with the order in TexCoord.
            float[] Points = new float[]{
                -5f,-3.0f,(float)0.0,
				 5f,-3.0f,(float)0.0,
				-5f, 0f,(float)0.0,
				 5f, 0f,(float)0.0};

            fixed (float* _Points = &Points[0], _TexCoord = &TexCoord[0])
            {
                gl.BindTexture(3553 /*GL_TEXTURE_2D*/, texture.Name);
                gl.Enable(3553 /*GL_TEXTURE_2D*/);

                // A different blend function is set for the text draw only and is restored below.
                gl.BlendFunc(773, 768);

                //enable client stated objects
                gl.EnableClientState(32884 /*GL_VERTEX_ARRAY*/ );
                gl.EnableClientState(32888 /*GL_TEXTURE_COORD_ARRAY*/ );

                //assign pointers to data
                gl.TexCoordPointer(2, 5126 /*GL_FLOAT*/, 0, (IntPtr)(void*)_TexCoord);
                gl.VertexPointer(3, 5126 /* GL_FLOAT */, 0, (IntPtr)(void*)_Points);
                gl.DrawArrays(5 /*GL_TRIANGLE_STRIP*/ , 0, 4);

                gl.DisableClientState(32884 /*GL_VERTEX_ARRAY*/ );
                gl.DisableClientState(32888 /*GL_TEXTURE_COORD_ARRAY*/ );

                // The texture is unbound before it is deleted, and texturing is turned off so
                // later color-only draws are not textured.
                gl.BindTexture( 3553 /*GL_TEXTURE_2D*/ , 0);

                uint texturename = texture.Name;
                gl.DeleteTextures(1, &texturename);
                gl.Disable(3553 /*GL_TEXTURE_2D*/ );
                // This restores the alpha blend that PrepareRender set.
                gl.BlendFunc(770, 771);

                gl.Flush();
            }
        }
        /// <summary>
        /// Normaliza un vector
        /// </summary>
        /// <param name="v">Array de valores del vector en 3d (x,y,z)</param>
        public static void NormalizeVector(double[] v)
        {
            double lengthVector = Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
            // A zero vector is left unchanged, which avoids a division by zero.
            if (lengthVector == 0.0)
            {
                return;
            }
            v[0] = v[0] / lengthVector;
            v[1] = v[1] / lengthVector;
            v[2] = v[2] / lengthVector;
        }
        /// <summary>
        /// Efectúa el producto vectorial de dos vectores 3D
        /// </summary>
        /// <param name="a">Vector 1</param>
        /// <param name="b">Vector 2</param>
        /// <param name="c">Resultado del producto</param>
        public static void CalcVecMul(double[] a, double[] b, double[] c)
        {
            // This is the cross product a × b. It gives c the wrong values if c is the same array
            // as a or b.
            c[0] = a[1] * b[2] - a[2] * b[1];
            c[1] = a[2] * b[0] - a[0] * b[2];
            c[2] = a[0] * b[1] - a[1] * b[0];
        }
        /// <summary>
        /// Sustrae las componentes de un punto 3D sobre otro punto 3D
        /// Retorna en la matriz c, el resultado de la rsutracion
        /// </summary>
        /// <param name="a">Punto 3D 1</param>
        /// <param name="b">Punto 3D 2</param>
        public static void CalcVecSubtract(double[] a, double[] b, double[] c)
        {
            // c = a - b, component by component. c may be the same array as a or b.
            c[0] = a[0] - b[0];
            c[1] = a[1] - b[1];
            c[2] = a[2] - b[2];
        }
        /// <summary>
        /// Coloca la cámara en el espacio matricial
        /// </summary>
        /// <param name="eye">Componentes del PuntoOjo 3D</param>
        /// <param name="center">Centro 3d</param>
        /// <param name="up">Componentes de vector de arriba de la cámara</param>
        public unsafe static void SetLookAtMatrix(/*Cámara*/ double[] eye /*PuntoOjo*/ , /*Modelo*/ double[] center /*CentroVista*/ , double[] up /*UpCámara*/ )
        {
            double[] f = new double[3];
            // f is the viewing direction, from the eye toward the center.
            CalcVecSubtract(center, eye, f); //f = |center - eye |
            NormalizeVector(f); //Normaliza f
            // The up array is normalized in place, so the caller's array changes.
            NormalizeVector(up); //Normaliza vector

            double[] s = new double[3];
            CalcVecMul(f, up, s); //s = f x up
            // s points to the camera's right. If up is parallel to f, s stays at zero.
            NormalizeVector(s); //Normaliza s

            double[] u = new double[3];
            // u is the up vector made exactly perpendicular to f and s. Since both are unit
            // length, u is too.
            CalcVecMul(s, f, u); //u = s x f

            // The array uses column-major order as OpenGL expects, so s, u and -f form the matrix
            // rows.
            float[] m = new float[16];  //  {  0,  1,  2, 3, //Ensambla matrix 4x4
            //   4,  5,  6, 7,
            //   8,  9, 10, 11,
            //   12, 13, 14, 15 };
            m[0] = (float)s[0];
            m[4] = (float)s[1];
            m[8] = (float)s[2];
            m[12] = 0f;
            m[1] = (float)u[0];
            m[5] = (float)u[1];
            m[9] = (float)u[2];
            m[13] = 0f;
            m[2] = (float)-f[0];
            m[6] = (float)-f[1];
            m[10] = (float)-f[2];
            m[14] = 0f;
            m[3] = 0f;
            m[7] = 0f;
            m[11] = 0f;
            m[15] = 1f;

            // The matrix is multiplied onto the current model-view matrix and does not replace it.
            fixed (float* _m = m)
            {
                gl.MultMatrixf(_m); //Multiplica con la matriz de Opengl, la matriz_4x4 m generada
            }
            //Ubica la cámara 3d en su punto de vision, las componentes de la mastriz serán la nueva coordenada de la cámara
            gl.Translatef((float)-eye[0], (float)-eye[1], (float)-eye[2]);
        }
        /// <summary>
        /// Transforma parametros de forzar un ancho o alto para lograr el vuelo 3D
        /// </summary>
        public unsafe static void Set2DTo3DMatrix()
        {
            // The array is column-major. The resulting map is x' = -x, y' = z, z' = y, which swaps
            // y and z and mirrors x.
            float[] m = new float[16]; // { -1, 0, 0, 0,// Componentes del x =0, los y = x
            //0, 0, 1, 0, //x = x+1, los y = 0
            //0, 1, 0, 0, // x = y, los y = 0
            //0, 0, 0, 1};//traslacion común
            m[0] = -1;
            m[1] = 0;
            m[2] = 0;
            m[3] = 0;
            m[4] = 0;
            m[5] = 0;
            m[6] = 1;
            m[7] = 0;
            m[8] = 0;
            m[9] = 1;
            m[10] = 0;
            m[11] = 0;
            m[12] = 0;
            m[13] = 0;
            m[14] = 0;
            m[15] = 1;
            fixed (float* _m = m)
            {
                gl.MultMatrixf(_m);
            }
        }
    }
}
