/*
 * Starts the application on Windows CE: it reads settings from the registry, sets the process core
 * affinity when they allow more than one core, sets up the rendering engine with its models and
 * minimap font, runs the main form, and then shuts the engine down.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static class NativeFontLoader
{
    [DllImport("coredll.dll", EntryPoint = "AddFontResource", SetLastError = true)]
    public static extern int AddFontResource(string fontPath);

    [DllImport("coredll.dll", EntryPoint = "SendMessage", SetLastError = true)]
    public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    [MTAThread]
    private static void Main()
    {
        _BackInfoPilot.BackInfoPilot.GetInfoFromRegistry(StringTable.GetString(1550427150), false);
        // Affinity is set only when the registry settings turn multi-core use on, and the
        // configured core count is cast to uint for the call.
        if (_BackInfoPilot.BackInfoPilot.MyThreads.MultiCoreEnable)
        {
            _Utility.UtilityJr.CeSetProcessAffinity(_Utility.UtilityJr.GetCurrentProcess(), (uint)_BackInfoPilot.BackInfoPilot.MyThreads.ProcessCoresNumber);
        }

        _RenderingEngine.RenderingEngine.InitializeRenderingEngine();
        _RenderingEngine.RenderingEngine.LoadSkyBoxModelFromRes(StringTable.GetString(1550422716));
        _RenderingEngine.RenderingEngine.LoadCropsFieldModelFromRes(StringTable.GetString(1550422731));
        _RenderingEngine.RenderingEngine.SetMiniMapFontFilePath(_RenderingEngine.RenderingEngine.GetResourcePath(StringTable.GetString(1550422703)));

        // A main window closed at the licence check has nothing to run.
        MainForm mainForm = new MainForm();
        if (!mainForm.IsDisposed)
        {
            Application.Run(mainForm);
        }

        // This runs both after the message loop ends and when a disposed form is skipped, so the
        // engine is finalized on either path.
        _RenderingEngine.RenderingEngine.FinalizeRenderingEngine();
    }
}
