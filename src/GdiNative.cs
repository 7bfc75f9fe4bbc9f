/*
 * Changes how Windows arranges display devices by calling GDI and user32 directly.
 * ApplyPrimaryDisplaySetting sends a driver escape to the main device, applies a changed copy of
 * its current mode, and then sends a second escape, stopping early if the first one fails.
 * ApplyDisplaySettings ends by calling DetachOtherDisplays, which applies a changed mode to the
 * other attached devices. ResetAttachedDisplays and RefreshDisplayDevices each walk the device
 * list on their own. The structs at the end mirror the escape buffers.
 */
using System;
using System.Runtime.InteropServices;
using RadeonPro;

public sealed class GdiNative
{
    #region Private

    [DllImport("gdi32.dll", EntryPoint = "ExtEscape")]
    internal static extern int ExtEscape(IntPtr hdc, int nEscape, int cbInput, ref EscapeRequest inData, int cbOutput, ref EscapeData outData);

    [DllImport("gdi32.dll", EntryPoint = "CreateDC")]
    internal static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, ref UserDisplayNative.DeviceMode lpdvmInit);

    [DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
    internal static extern bool DeleteDC(IntPtr hdc);

    #endregion

    public GdiNative()
    {
    }

    internal static int CallExtEscape(IntPtr hdc, int nEscape, int cbInput, ref EscapeRequest inData, int cbOutput, ref EscapeData outData)
    {
        return ExtEscape(hdc, nEscape, cbInput, ref inData, cbOutput, ref outData);
    }

    internal static IntPtr CreateDisplayContext(string deviceName)
    {
        var mode = new UserDisplayNative.DeviceMode();
        return CreateDC(null, deviceName, null, ref mode);
    }

    internal static int ReleaseDisplayContext(IntPtr hdc)
    {
        int result = 0;
        // A zero handle counts as nothing to release and returns 0. Otherwise 0 means DeleteDC
        // succeeded and -1 means it failed.
        if (IntPtr.Zero != hdc)
        {
            result = DeleteDC(hdc) ? 0 : -1;
        }
        return result;
    }

    /// <summary>
    /// Returns -1 if no device context can be made; otherwise it returns the ExtEscape result after
    /// releasing the context. The header size covers the header and data together, and the data
    /// size covers the data alone.
    /// </summary>
    internal static int SetDisplayEscape(string deviceName, bool enable)
    {
        IntPtr hdc = CreateDisplayContext(deviceName);
        if (IntPtr.Zero != hdc)
        {
            var request = new EscapeRequest();
            request.header = new EscapeHeader();
            request.data = new EscapeData();
            int requestSize = Marshal.SizeOf(request);
            int dataSize = Marshal.SizeOf(request.data);
            request.header.Size = (uint)requestSize;
            request.header.Identifier = 0x40012Au;
            request.data.size = (uint)dataSize;
            if (enable)
            {
                request.data.mode = 1u;
            }
            else
            {
                request.data.mode = 2u;
            }
            // The output buffer is the data half of the request, so any reply lands in
            // request.data.
            int result = CallExtEscape(hdc, 29446, requestSize, ref request, dataSize, ref request.data);
            ReleaseDisplayContext(hdc);
            return result;
        }
        return -1;
    }

    public static int ApplyPrimaryDisplaySetting(bool enable)
    {
        int result = 0;
        string deviceName = BaseForm.MainDeviceName;
        try
        {
            // The steps run in this order: escape on, apply settings, escape off. A nonzero first
            // escape still applies the settings, but it returns at once with that code and skips
            // the second escape. Otherwise the result is the second escape's code.
            result = SetDisplayEscape(deviceName, true);
            if (result != 0)
            {
                ApplyDisplaySettings(deviceName);
                return result;
            }
            ApplyDisplaySettings(deviceName);
            result = SetDisplayEscape(deviceName, false);
        }
        catch (Exception ex)
        {
            // Any exception comes out as a plain Exception that carries only the original message.
            throw new Exception(ex.Message);
        }
        return result;
    }

    internal static int ApplyDisplaySettings(string deviceName)
    {
        var mode = new UserDisplayNative.DeviceMode();
        mode.StructSize = (short)Marshal.SizeOf(mode);
        // Starts from the device's mode read with index -1. It then overwrites Fields with a fixed
        // mask and flips one DisplayFlags bit with XOR, so two calls in a row toggle that bit
        // back.
        UserDisplayNative.EnumDisplaySettings(deviceName, -1, ref mode);
        mode.Fields = 0x600000;
        mode.DisplayFlags = mode.DisplayFlags ^ 4;
        int result = UserDisplayNative.ChangeDisplaySettingsEx(deviceName, ref mode, IntPtr.Zero, 0x40000001, IntPtr.Zero);
        // The other displays are changed with force set, so even a single other attached device is
        // handled.
        DetachOtherDisplays(deviceName, true);
        return result;
    }

    internal static void ResetAttachedDisplays()
    {
        var device = new UserDisplayNative.DisplayDevice();
        device.StructSize = Marshal.SizeOf(device);
        for (int index = 0; UserDisplayNative.EnumDisplayDevices(null, index, ref device, 0); index++)
        {
            // Only the first device with both StateFlags bits 1 and 4 set is looked at. If its
            // mode read with index -2 is already at 0,0, nothing changes. Otherwise it is moved
            // there with 0x20 added to Fields, and the method returns.
            if ((device.StateFlags & 1) >= 1 && (device.StateFlags & 4) >= 1)
            {
                var mode = new UserDisplayNative.DeviceMode();
                mode.StructSize = (short)Marshal.SizeOf(mode);
                UserDisplayNative.EnumDisplaySettings(device.DeviceName, -2, ref mode);
                if (mode.PositionX == 0 && mode.PositionY == 0)
                {
                    break;
                }
                mode.PositionX = 0;
                mode.PositionY = 0;
                mode.Fields = mode.Fields | 0x20;
                UserDisplayNative.ChangeDisplaySettingsEx(device.DeviceName, ref mode, IntPtr.Zero, 0x10000001, IntPtr.Zero);
                return;
            }
        }
    }

    internal static void DetachOtherDisplays(string deviceName, bool force)
    {
        // Up to ten device names are kept, and enumeration stops when the array is full.
        string[] names = new string[10];
        var device = new UserDisplayNative.DisplayDevice();
        device.StructSize = Marshal.SizeOf(device);
        int index = 0;
        int count = 0;
        for (; UserDisplayNative.EnumDisplayDevices(null, index, ref device, 0); index++)
        {
            // Devices with StateFlags bit 1 set are collected unless their name matches deviceName
            // exactly, case included.
            if ((device.StateFlags & 1) >= 1 && !device.DeviceName.Equals(deviceName))
            {
                names[count] = device.DeviceName;
                count++;
                if (count >= 10)
                {
                    break;
                }
            }
        }
        // Without force, one collected name means nothing is applied. With two or more collected
        // names, each one is changed.
        if (force || count >= 2)
        {
            for (int i = 0; i < count; i++)
            {
                string name = names[i];
                var mode = new UserDisplayNative.DeviceMode();
                mode.StructSize = (short)Marshal.SizeOf(mode);
                UserDisplayNative.EnumDisplaySettings(name, -1, ref mode);
                // Uses the same change pattern as ApplyDisplaySettings: the current mode, one
                // DisplayFlags bit flipped and a fixed Fields mask.
                mode.DisplayFlags = mode.DisplayFlags ^ 4;
                mode.Fields = 0x7C00A0;
                UserDisplayNative.ChangeDisplaySettingsEx(name, ref mode, IntPtr.Zero, 0x40000001, IntPtr.Zero);
            }
        }
    }

    internal static void RefreshDisplayDevices()
    {
        var device = new UserDisplayNative.DisplayDevice();
        device.StructSize = Marshal.SizeOf(device);
        // Each device's modes are queried one index at a time until a query fails. Nothing that is
        // read is kept.
        for (int deviceIndex = 0; UserDisplayNative.EnumDisplayDevices(null, deviceIndex, ref device, 0); deviceIndex++)
        {
            uint retries = 3u;
            int modeIndex = 0;
            while (retries > 0u)
            {
                var mode = new UserDisplayNative.DeviceMode();
                mode.StructSize = (short)Marshal.SizeOf(mode);
                if (UserDisplayNative.EnumDisplaySettings(device.DeviceName, modeIndex, ref mode) == 0)
                {
                    // A failure at index 0 on a device with bit 1 set is retried: modeIndex goes
                    // to -1, and the increment below brings it back to 0. With three retries, a
                    // device that always fails makes three calls at index 0 before the while
                    // condition ends. A failure at any later index, or on a device without bit 1,
                    // ends that device.
                    if ((device.StateFlags & 1) <= 0 || modeIndex != 0 || retries <= 0u)
                    {
                        break;
                    }
                    modeIndex = -1;
                    retries--;
                }
                modeIndex++;
            }
            // The next device index gets a fresh record with its size set.
            device = new UserDisplayNative.DisplayDevice();
            device.StructSize = Marshal.SizeOf(device);
        }
    }

    /// <summary>
    /// These structs are sequential, so their marshalled layout follows field order. EscapeRequest
    /// is a header followed by the data block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct EscapeHeader
    {
        public uint Size;
        public uint Identifier;
        public uint Reserved1;
        public uint Reserved2;
        public override string ToString()
        {
            return string.Format("{0}-{1}-{2}-{3}", Size, Identifier, Reserved1, Reserved2);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct EscapeRequest
    {
        public EscapeHeader header;
        public EscapeData data;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct EscapeData
    {
        internal uint size;
        internal uint mode;
        /// <summary>
        /// values marshals as a fixed block of 14 uints inside the struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        internal uint[] values;
    }
}
