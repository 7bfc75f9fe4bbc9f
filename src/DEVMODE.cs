/*
 * Gives the managed shape of the native display-mode record and the result codes and flags of the
 * display-change calls. DisplaySettingsManager fills the struct through EnumDisplaySettings,
 * passes it back with flags to ChangeDisplaySettingsEx, and turns the returned code into a
 * message.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The display fields of the native DEVMODE, with the ANSI 32-character names that the ANSI
/// display calls of DisplaySettingsManager take.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct DEVMODE
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string dmDeviceName;
    /// <summary>
    /// Sequential layout places fields in declaration order, so moving or removing one shifts every
    /// later offset from the native record.
    /// </summary>
    public short dmSpecVersion;
    public short dmDriverVersion;
    /// <summary>
    /// CreateEmptyMode sets this to the marshalled size of the struct before the struct reaches the
    /// native calls.
    /// </summary>
    public short dmSize;
    public short dmDriverExtra;
    public int dmFields;
    public int dmPositionX;
    public int dmPositionY;
    public int dmDisplayOrientation;
    public int dmDisplayFixedOutput;
    public short dmColor;
    public short dmDuplex;
    public short dmYResolution;
    public short dmTTOption;
    public short dmCollate;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string dmFormName;
    public short dmLogPixels;
    public int dmBitsPerPel;
    public int dmPelsWidth;
    public int dmPelsHeight;
    public int dmDisplayFlags;
    public int dmDisplayFrequency;
    public int dmICMMethod;
    public int dmICMIntent;
    public int dmMediaType;
    public int dmDitherType;
    public int dmReserved1;
    public int dmReserved2;
    public int dmPanningWidth;
    public int dmPanningHeight;
}

public enum ChangeDisplaySettingsResult
{
    DISP_CHANGE_SUCCESSFUL = 0,
    DISP_CHANGE_RESTART = 1,
    DISP_CHANGE_FAILED = -1,
    DISP_CHANGE_BADMODE = -2,
    DISP_CHANGE_NOTUPDATED = -3,
    DISP_CHANGE_BADFLAGS = -4,
    DISP_CHANGE_BADPARAM = -5,
    DISP_CHANGE_BADDUALVIEW = -6
}

/// <summary>
/// Flags combine bitwise, so CDS_UPDATEREGISTRY | CDS_GLOBAL gives 0x00000009; the uint base
/// matches the U4 marshalling in the imports.
/// </summary>
[Flags]
public enum ChangeDisplaySettingsFlags : uint
{
    CDS_NONE = 0,
    CDS_UPDATEREGISTRY = 0x00000001,
    CDS_TEST = 0x00000002,
    CDS_FULLSCREEN = 0x00000004,
    CDS_GLOBAL = 0x00000008,
    CDS_SET_PRIMARY = 0x00000010,
    CDS_NORESET = 0x10000000,
    CDS_RESET = 0x40000000
}
