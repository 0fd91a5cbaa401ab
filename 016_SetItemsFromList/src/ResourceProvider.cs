using System.Resources;
using System.Globalization;

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ResourceProvider
{

    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal ResourceProvider()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static ResourceManager GetResourceManager()
    {
        // Created on first use and reused afterwards; there is no locking.
        if (object.ReferenceEquals(resourceMan, null))
        {
            ResourceManager temp = new ResourceManager("_SetItemsFromList.Properties.Resources", typeof(ResourceProvider).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    /// <summary>
    ///   Returns the culture used for resource lookups.
    /// </summary>
    internal static CultureInfo GetCulture()
    {
        // Stays null until SetCulture is called.
        return resourceCulture;
    }

    /// <summary>
    ///   Overrides the culture used for resource lookups.
    /// </summary>
    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }
}
