/*
 * Lazily builds one ResourceManager over this class's assembly and reads two Bitmap entries
 * through it. Both bitmap getters share the culture that SetResourceCulture stores, so it should
 * be set before they are called; while it is null, GetObject falls back to the current UI culture.
 */
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class ImageResources
{
    private static ResourceManager _resourceManager;

    private static CultureInfo _resourceCulture;

    internal ImageResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // Built on the first call and reused afterwards.
        if (object.ReferenceEquals(_resourceManager, null))
        {
            ResourceManager resourceManager = new ResourceManager(h.av(1077127602), typeof(ImageResources).Assembly);
            _resourceManager = resourceManager;
        }
        return _resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return _resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo value)
    {
        _resourceCulture = value;
    }

    internal static Bitmap GetFirstBitmap()
    {
        object @object = GetResourceManager().GetObject(h.av(1077127609), _resourceCulture);
        // A missing entry yields null; an entry of another type makes the cast throw
        // InvalidCastException.
        return (Bitmap)@object;
    }

    internal static Bitmap GetSecondBitmap()
    {
        object @object = GetResourceManager().GetObject(h.av(1077127593), _resourceCulture);
        return (Bitmap)@object;
    }
}
