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

    public static System.Drawing.Bitmap GetDlgBrightnessBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_brightness", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgCalibrationBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_calibration", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgCustomModeBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_custommode", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgCustomModeGenBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_custommode_gen", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgHotkeysBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_hotkeys", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgHqBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_hq", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgRegBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_reg", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgResolutionsBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_resolutions", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDlgRotationBitmap()
    {
        object obj = GetResourceManager().GetObject("dlg_rotation", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDownBitmap()
    {
        object obj = GetResourceManager().GetObject("down", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetDownGrayBitmap()
    {
        object obj = GetResourceManager().GetObject("down_gray", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetIconBitmap()
    {
        object obj = GetResourceManager().GetObject("$this.Icon", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetSettingsBitmap()
    {
        object obj = GetResourceManager().GetObject("settings", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetSplashRplBitmap()
    {
        object obj = GetResourceManager().GetObject("splash_rpl", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetUpBitmap()
    {
        object obj = GetResourceManager().GetObject("up", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetUpGrayBitmap()
    {
        object obj = GetResourceManager().GetObject("up_gray", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    public static System.Drawing.Bitmap GetImage17Bitmap()
    {
        object obj = GetResourceManager().GetObject("image17", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }
}
}
