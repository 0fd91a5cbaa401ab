using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class LocalizedResources
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(resourceManager, null))
		{
			ResourceManager manager = new ResourceManager("PilotSetDriftLine.Properties.Resources", typeof(LocalizedResources).Assembly);
			resourceManager = manager;
		}
		return resourceManager;
	}

	internal static CultureInfo GetCulture()
	{
		return resourceCulture;
	}

	internal static void SetCulture(CultureInfo value)
	{
		resourceCulture = value;
	}

	internal static Bitmap GetBitmap()
	{
		object obj = GetResourceManager().GetObject("Bitmap", resourceCulture);
		return (Bitmap)obj;
	}

	internal LocalizedResources()
	{
	}
}
