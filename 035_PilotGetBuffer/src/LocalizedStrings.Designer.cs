using System.Diagnostics;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed partial class LocalizedStrings {
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal LocalizedStrings() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("_PilotGetBuffer.Resources", typeof(LocalizedStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }

    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
}
