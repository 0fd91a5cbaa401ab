/*
 * Lazily builds one shared ResourceManager over the "SelectFileV11.Properties.Resources" table in
 * this assembly and reads the "SelectFile" bitmap from it. The lookup uses a culture that callers
 * may set beforehand, and it stays null until they do.
 */
using System.Globalization; 
using System.Reflection;
using System.Resources;

using System.Diagnostics; 
using System.Drawing; 
using System.Drawing.Drawing2D;
using System.Runtime; 
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis; 
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


[DebuggerNonUserCode()]
internal sealed class ImageResources 
    {
    static ResourceManager resourceMan;
    static CultureInfo      resourceCulture;

    internal ImageResources( )
        {
        }

    internal static ResourceManager GetResourceManager( )
        {
        // The manager is created on the first call, and every later call returns that same
        // instance.
        if ( object.ReferenceEquals( resourceMan, null ) )
            {
            ResourceManager temp = new ResourceManager( "SelectFileV11.Properties.Resources", typeof( ImageResources ).Assembly );
            resourceMan = temp;
            }
        return resourceMan;
        }

    internal static CultureInfo GetCulture( )
        {
        return resourceCulture;
        }

    internal static void SetCulture( CultureInfo culture )
        {
        resourceCulture = culture;
        }

    internal static System.Drawing.Bitmap GetImage( )
        {
        // A null resourceCulture makes the manager use the current UI culture. The cast throws if
        // the stored object is not a Bitmap.
        object obj = GetResourceManager().GetObject( "SelectFile", resourceCulture );
        return ( (System.Drawing.Bitmap)(obj) );
        }
    }
