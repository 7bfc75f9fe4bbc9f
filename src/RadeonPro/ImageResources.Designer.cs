using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace RadeonPro {

/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
public sealed class ImageResources
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal ImageResources()
    {
    }

    public static ResourceManager GetResourceManager()
    {
        if (ReferenceEquals(resourceMan, null))
        {
            ResourceManager resourceManager = new ResourceManager("RadeonPro.Resources", typeof(ImageResources).Assembly);
            resourceMan = resourceManager;
        }
        return resourceMan;
    }

    public static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    public static void SetResourceCulture(CultureInfo value)
    {
        resourceCulture = value;
    }

    public static System.Drawing.Bitmap GetBitmapResource01()
    {
        object obj = GetResourceManager().GetObject("dlg_brightness", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource02()
    {
        object obj = GetResourceManager().GetObject("dlg_calibration", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource03()
    {
        object obj = GetResourceManager().GetObject("dlg_custommode", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource04()
    {
        object obj = GetResourceManager().GetObject("dlg_custommode_gen", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource05()
    {
        object obj = GetResourceManager().GetObject("dlg_hotkeys", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource06()
    {
        object obj = GetResourceManager().GetObject("dlg_hq", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource07()
    {
        object obj = GetResourceManager().GetObject("dlg_reg", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource08()
    {
        object obj = GetResourceManager().GetObject("dlg_resolutions", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource09()
    {
        object obj = GetResourceManager().GetObject("dlg_rotation", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource10()
    {
        object obj = GetResourceManager().GetObject("down", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource11()
    {
        object obj = GetResourceManager().GetObject("down_gray", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource12()
    {
        object obj = GetResourceManager().GetObject("$this.Icon", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource13()
    {
        object obj = GetResourceManager().GetObject("settings", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource14()
    {
        object obj = GetResourceManager().GetObject("splash_rpl", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource15()
    {
        object obj = GetResourceManager().GetObject("up", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource16()
    {
        object obj = GetResourceManager().GetObject("up_gray", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetBitmapResource17()
    {
        object obj = GetResourceManager().GetObject("image17", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }
}
}
