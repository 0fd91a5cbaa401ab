using System;
using OpenGLES;

namespace _OpenGL
{
    /// <summary>
    /// Funciones utilitarias que auxilian el dibujado 3D
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Define los atributos de OpenGL
        /// </summary>
        /// <returns>Atributos de OpenGL</returns>
        public static int[] getAtributosOpenGL()
        {
            // EGL reads this list as key/value pairs up to EGL_NONE. The 5/6/5 bits ask for a
            // 16-bit color buffer, and the 24-bit depth size is a minimum that ChooseConfig
            // matches against.
            int[] atributos = new int[]
             {
              EGL.EGL_RED_SIZE, 5, // requested number of bits for red.
              EGL.EGL_GREEN_SIZE, 6, // requested number of bits for green.
              EGL.EGL_BLUE_SIZE, 5, // requested number of bits for blue.
              EGL.EGL_DEPTH_SIZE, 24, // requested number of bits for depth buffer.
              EGL.EGL_SURFACE_TYPE, EGL.EGL_WINDOW_BIT,
              EGL.EGL_STENCIL_SIZE, 1, // requested number of bits for stencil buffer.
              EGL.EGL_NONE,
              EGL.EGL_NONE
             };

            // A new array is built on every call, so a caller can change it without touching later
            // calls.
            return atributos;
        }
        /// <summary>
        /// Define la perspectiva (cercania, vision cercana y vision lejana)
        /// </summary>
        /// <param name="angulo">Angulo de vision vertical en grados</param>
        /// <param name="aspecto">Relación ancho/alto de la vista</param>
        /// <param name="zCercano">Distancia del plano de recorte cercano</param>
        /// <param name="zLejano">Distancia del plano de recorte lejano</param>
        public static void setPerspectiva(float angulo, float aspecto, float zCercano, float zLejano)
        {
            float left, right, top, bottom;
            // Half the vertical angle goes into radians (angle * pi / 360). With angle 25 and
            // zCercano 1, tan(12.5°) gives about 0.222.
            float ydouble = zCercano * (float)Math.Tan(angulo * 3.1415963f / 360d);
            // Top takes the negative half-height and bottom the positive one. This order sets
            // which way the frustum faces vertically, so swapping them flips the image.
            top = -ydouble;
            // The width scales by the aspect ratio. With aspect 1.333, the ±0.222 height gives
            // ±0.296 across.
            left = top * aspecto;
            right = ydouble * aspecto;
            bottom = ydouble;

            // This multiplies the current matrix, so the caller must have selected and reset the
            // projection matrix first.
            gl.Frustumf(left, right, top, bottom, zCercano, zLejano);
        }
    }
}
