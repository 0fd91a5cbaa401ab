/*
 * Lazily creates a ResourceManager over this assembly and returns the bitmap stored in it, looked
 * up for whatever culture SetResourceCulture last stored.
 */
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class LocalizedResources
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal LocalizedResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		// Created on the first call and reused by every later call.
		if (object.ReferenceEquals(resourceManager, null))
		{
			ResourceManager manager = new ResourceManager("ResourceBaseName", typeof(LocalizedResources).Assembly);
			resourceManager = manager;
		}
		return resourceManager;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo culture)
	{
		resourceCulture = culture;
	}

	internal static Bitmap GetBitmap()
	{
		// A null culture makes the lookup use the current UI culture. A missing entry yields null,
		// and an object that is not a Bitmap throws on the cast.
		object bitmap = GetResourceManager().GetObject("BitmapResourceName", resourceCulture);
		return (Bitmap)bitmap;
	}
}
