// Stand-in for the OpenGLES managed wrapper library (EGL part), backed by Mesa's libEGL.so.1.
// Only the members the program calls are here. The display is EGL's default display; the native
// window is the control's Handle (an X window id under Mono's X11 WinForms driver).
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OpenGLES
{
    /// <summary>EGL constants used by the program (values from EGL/egl.h).</summary>
    public static class EGL
    {
        public const int EGL_BLUE_SIZE = 0x3022;
        public const int EGL_GREEN_SIZE = 0x3023;
        public const int EGL_RED_SIZE = 0x3024;
        public const int EGL_DEPTH_SIZE = 0x3025;
        public const int EGL_STENCIL_SIZE = 0x3026;
        public const int EGL_SURFACE_TYPE = 0x3033;
        public const int EGL_NONE = 0x3038;
        public const int EGL_WINDOW_BIT = 0x0004;
    }

    public struct EGLDisplay { internal IntPtr Ptr; internal EGLDisplay(IntPtr p) { Ptr = p; } }
    public struct EGLConfig { internal IntPtr Ptr; internal EGLConfig(IntPtr p) { Ptr = p; } }
    public struct EGLSurface { internal IntPtr Ptr; internal EGLSurface(IntPtr p) { Ptr = p; } }

    public struct EGLContext
    {
        internal IntPtr Ptr;
        internal EGLContext(IntPtr p) { Ptr = p; }
        /// <summary>EGL_NO_CONTEXT: the new context shares objects with no other context.</summary>
        public static readonly EGLContext None = new EGLContext(IntPtr.Zero);
    }

    /// <summary>Holds the control; EGL is always opened on its default display.</summary>
    public struct EGLNativeDisplayType
    {
        internal Control Control;
        public EGLNativeDisplayType(Control control) { Control = control; }
    }

    public static class egl
    {
        const string Lib = "libEGL.so.1";

        [DllImport(Lib)] static extern IntPtr eglGetDisplay(IntPtr nativeDisplay);
        [DllImport(Lib)] static extern int eglInitialize(IntPtr dpy, out int major, out int minor);
        [DllImport(Lib)] static extern int eglChooseConfig(IntPtr dpy, int[] attribs, [Out] IntPtr[] configs, int size, out int num);
        [DllImport(Lib)] static extern IntPtr eglCreateWindowSurface(IntPtr dpy, IntPtr config, IntPtr window, int[] attribs);
        [DllImport(Lib)] static extern IntPtr eglCreateContext(IntPtr dpy, IntPtr config, IntPtr share, int[] attribs);
        [DllImport(Lib)] static extern int eglMakeCurrent(IntPtr dpy, IntPtr draw, IntPtr read, IntPtr ctx);
        [DllImport(Lib)] static extern int eglSwapBuffers(IntPtr dpy, IntPtr surface);
        [DllImport(Lib)] static extern int eglDestroySurface(IntPtr dpy, IntPtr surface);
        [DllImport(Lib)] static extern int eglDestroyContext(IntPtr dpy, IntPtr ctx);
        [DllImport(Lib)] static extern int eglReleaseThread();
        [DllImport(Lib)] static extern int eglTerminate(IntPtr dpy);

        /// <summary>eglGetDisplay(EGL_DEFAULT_DISPLAY); the control is not used.</summary>
        public static EGLDisplay GetDisplay(EGLNativeDisplayType display)
        {
            return new EGLDisplay(eglGetDisplay(IntPtr.Zero));
        }

        public static bool Initialize(EGLDisplay dpy, out int major, out int minor)
        {
            return eglInitialize(dpy.Ptr, out major, out minor) != 0;
        }

        public static bool ChooseConfig(EGLDisplay dpy, int[] attribList, EGLConfig[] configs, int configSize, out int numConfig)
        {
            IntPtr[] raw = configs == null ? null : new IntPtr[configs.Length];
            bool ok = eglChooseConfig(dpy.Ptr, attribList, raw, configSize, out numConfig) != 0;
            if (ok && raw != null)
                for (int i = 0; i < numConfig && i < raw.Length; i++)
                    configs[i] = new EGLConfig(raw[i]);
            return ok;
        }

        /// <summary>window is the X window id (EGLNativeWindowType) of the control's Handle.</summary>
        public static EGLSurface CreateWindowSurface(EGLDisplay dpy, EGLConfig config, IntPtr window, int[] attribList)
        {
            return new EGLSurface(eglCreateWindowSurface(dpy.Ptr, config.Ptr, window, attribList));
        }

        public static EGLContext CreateContext(EGLDisplay dpy, EGLConfig config, EGLContext shareContext, int[] attribList)
        {
            return new EGLContext(eglCreateContext(dpy.Ptr, config.Ptr, shareContext.Ptr, attribList));
        }

        public static bool MakeCurrent(EGLDisplay dpy, EGLSurface draw, EGLSurface read, EGLContext ctx)
        {
            return eglMakeCurrent(dpy.Ptr, draw.Ptr, read.Ptr, ctx.Ptr) != 0;
        }

        public static bool SwapBuffers(EGLDisplay dpy, EGLSurface surface) { return eglSwapBuffers(dpy.Ptr, surface.Ptr) != 0; }
        public static bool DestroySurface(EGLDisplay dpy, EGLSurface surface) { return eglDestroySurface(dpy.Ptr, surface.Ptr) != 0; }
        public static bool DestroyContext(EGLDisplay dpy, EGLContext ctx) { return eglDestroyContext(dpy.Ptr, ctx.Ptr) != 0; }
        public static bool ReleaseThread() { return eglReleaseThread() != 0; }
        public static bool Terminate(EGLDisplay dpy) { return eglTerminate(dpy.Ptr) != 0; }
    }
}
