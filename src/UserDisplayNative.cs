/*
 * Declares the user32 calls that GdiNative uses to list display devices and to read or change
 * their modes. The structs are laid out to match the Win32 DEVMODE and DISPLAY_DEVICE records, and
 * callers set StructSize to the marshalled size before each call.
 */
using System;
using System.Runtime.InteropServices;

public sealed class UserDisplayNative
{
    #region Private

    /// <summary>
    /// With no CharSet given, C# marshals strings as ANSI. These entry points therefore resolve to
    /// the ANSI variants, and each ByValTStr field of N characters takes N bytes.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnumDisplaySettings")]
    internal static extern int EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DeviceMode lpDevMode);

    [DllImport("user32.dll", EntryPoint = "ChangeDisplaySettingsEx")]
    internal static extern int ChangeDisplaySettingsEx(string lpszDeviceName, ref DeviceMode lpDevMode, IntPtr hwnd, int dwflags, IntPtr lParam);

    [DllImport("user32.dll", EntryPoint = "EnumDisplayDevices")]
    internal static extern bool EnumDisplayDevices(string lpDevice, int iDevNum, ref DisplayDevice lpDisplayDevice, int dwFlags);

    #endregion

    public UserDisplayNative()
    {
    }

    #region Structures

    /// <summary>
    /// Only the display form of the Win32 record is modelled. Position, orientation and fixed
    /// output sit where the Win32 record also has printer fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DeviceMode
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string DeviceName;
        internal short SpecVersion;
        internal short DriverVersion;
        internal short StructSize;
        internal short DriverExtra;
        internal int Fields;
        internal int PositionX;
        internal int PositionY;
        internal int DisplayOrientation;
        internal int DisplayFixedOutput;
        internal short Color;
        internal short Duplex;
        internal short YResolution;
        internal short TtOption;
        internal short Collate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string FormName;
        internal short LogPixels;
        internal short BitsPerPel;
        internal int PelsWidth;
        internal int PelsHeight;
        internal int DisplayFlags;
        internal int DisplayFrequency;
        internal int IcmMethod;
        internal int IcmIntent;
        internal int MediaType;
        internal int DitherType;
        internal int Reserved1;
        internal int Reserved2;
        internal int PanningWidth;
        internal int PanningHeight;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DisplayDevice
    {
        /// <summary>
        /// Must be set to Marshal.SizeOf of the struct before EnumDisplayDevices, and callers reset
        /// it each time they build a new record.
        /// </summary>
        internal int StructSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal string DeviceString;
        /// <summary>
        /// GdiNative tests bits 1 and 4 of this value.
        /// </summary>
        internal int StateFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal string DeviceId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal string DeviceKey;
    }

    #endregion
}
