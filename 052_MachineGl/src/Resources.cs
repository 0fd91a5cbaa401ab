namespace _MachineGl
{
    /// <summary>
    /// The part's resources: the tractor model's file name, looked up by the renderer in the
    /// program's Resources folder.
    /// </summary>
    internal static class Resources
    {
        internal const string Resources3D_TractorDeFrente = "TractorDeFrente.obj";
    }
}
