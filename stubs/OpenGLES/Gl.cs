// Stand-in for the OpenGLES managed wrapper library (GL part), backed by Mesa's libGLESv1_CM.so.1
// (OpenGL ES 1.1). Only the functions the program calls are here; enums are uint, as in GLES.
using System;
using System.Runtime.InteropServices;

namespace OpenGLES
{
    public static unsafe class gl
    {
        const string Lib = "libGLESv1_CM.so.1";

        [DllImport(Lib, EntryPoint = "glClearColor")] public static extern void ClearColor(float red, float green, float blue, float alpha);
        [DllImport(Lib, EntryPoint = "glClearStencil")] public static extern void ClearStencil(int s);
        [DllImport(Lib, EntryPoint = "glBlendFunc")] public static extern void BlendFunc(uint sfactor, uint dfactor);
        [DllImport(Lib, EntryPoint = "glEnable")] public static extern void Enable(uint cap);
        [DllImport(Lib, EntryPoint = "glDisable")] public static extern void Disable(uint cap);
        [DllImport(Lib, EntryPoint = "glDepthFunc")] public static extern void DepthFunc(uint func);
        [DllImport(Lib, EntryPoint = "glHint")] public static extern void Hint(uint target, uint mode);
        [DllImport(Lib, EntryPoint = "glClear")] public static extern void Clear(uint mask);
        [DllImport(Lib, EntryPoint = "glMatrixMode")] public static extern void MatrixMode(uint mode);
        [DllImport(Lib, EntryPoint = "glLoadIdentity")] public static extern void LoadIdentity();
        [DllImport(Lib, EntryPoint = "glTranslatef")] public static extern void Translatef(float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glRotatef")] public static extern void Rotatef(float angle, float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glPushMatrix")] public static extern void PushMatrix();
        [DllImport(Lib, EntryPoint = "glPopMatrix")] public static extern void PopMatrix();
        [DllImport(Lib, EntryPoint = "glMultMatrixf")] public static extern void MultMatrixf(float* m);
        [DllImport(Lib, EntryPoint = "glFrustumf")] public static extern void Frustumf(float left, float right, float bottom, float top, float zNear, float zFar);
        [DllImport(Lib, EntryPoint = "glEnableClientState")] public static extern void EnableClientState(uint array);
        [DllImport(Lib, EntryPoint = "glDisableClientState")] public static extern void DisableClientState(uint array);
        [DllImport(Lib, EntryPoint = "glVertexPointer")] public static extern void VertexPointer(int size, uint type, int stride, IntPtr pointer);
        [DllImport(Lib, EntryPoint = "glColorPointer")] public static extern void ColorPointer(int size, uint type, int stride, IntPtr pointer);
        [DllImport(Lib, EntryPoint = "glTexCoordPointer")] public static extern void TexCoordPointer(int size, uint type, int stride, IntPtr pointer);
        [DllImport(Lib, EntryPoint = "glDrawArrays")] public static extern void DrawArrays(uint mode, int first, int count);
        [DllImport(Lib, EntryPoint = "glFlush")] public static extern void Flush();
        [DllImport(Lib, EntryPoint = "glBindTexture")] public static extern void BindTexture(uint target, uint texture);
        [DllImport(Lib, EntryPoint = "glDeleteTextures")] public static extern void DeleteTextures(int n, uint* textures);
        [DllImport(Lib, EntryPoint = "glGetIntegerv")] public static extern void GetIntegerv(uint pname, int* data);
        [DllImport(Lib, EntryPoint = "glViewport")] public static extern void Viewport(int x, int y, int width, int height);
        [DllImport(Lib, EntryPoint = "glScissor")] public static extern void Scissor(int x, int y, int width, int height);

        // Used only by Texture.LoadStream.
        [DllImport(Lib, EntryPoint = "glGenTextures")] internal static extern void GenTextures(int n, uint* textures);
        [DllImport(Lib, EntryPoint = "glTexParameteri")] internal static extern void TexParameteri(uint target, uint pname, int param);
        [DllImport(Lib, EntryPoint = "glTexImage2D")] internal static extern void TexImage2D(uint target, int level, int internalformat, int width, int height, int border, uint format, uint type, IntPtr pixels);
    }
}
