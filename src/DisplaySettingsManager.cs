/*
 * Enumerates and applies display modes through user32, and defines a list item type compared by
 * name. ListDisplayModes and GetCurrentMode fill DEVMODE records by calling EnumDisplaySettings
 * with a null device name. ApplyDisplayModeMessage hands a chosen record to
 * ChangeDisplaySettingsEx and turns its result code into text. A record passed to these calls
 * should come from CreateEmptyMode, which sets its size field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RadeonPro;

using System.Runtime.InteropServices;

/// <summary>
/// The display text is the name, and equality and hashing both go by name without regard to case,
/// so "Low" and "low" count as the same entry in hashed collections.
/// </summary>
public sealed class ListEntry
{
    private ListView ctrl = null;
    public string code;
    public string name;
    public string description;
    public int priority;
    public bool isSelected;

    public ListEntry()
    {
    }
    public ListEntry(string code, string name, string description, int priority, bool isSelected)
    {
        this.code = code;
        this.name = name;
        this.description = description;
        this.priority = priority;
        this.isSelected = isSelected;
    }
    public ListView GetListView()
    {
        return this.ctrl;
    }
    public override string ToString()
    {
        return name;
    }
    public override bool Equals(object obj)
    {

        // string.Compare with ignoreCase true uses the current culture, which matches the
        // CurrentCultureIgnoreCase hasher below. Two entries with null names compare as equal.
        return (obj is ListEntry) && (string.Compare(((ListEntry)obj).name, this.name, true) == 0);
    }
    public override int GetHashCode()
    {
        if (this.name != null)
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.name);
        }
        // Entries without a name compare as equal, so they share one hash.
        return 0;
    }
}

public sealed class DisplaySettingsManager
{
    /// <summary>
    /// All three imports use ANSI marshalling, so the EntryPoint names without a suffix bind to the
    /// ANSI variants of these user32 functions.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnumDisplaySettings", CharSet = CharSet.Ansi)]
    public static extern int EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

    [DllImport("user32.dll", EntryPoint = "ChangeDisplaySettings", CharSet = CharSet.Ansi)]
    public static extern ChangeDisplaySettingsResult ChangeDisplaySettings(ref DEVMODE devMode, [MarshalAs(UnmanagedType.U4)] ChangeDisplaySettingsFlags flags);

    [DllImport("user32.dll", EntryPoint = "ChangeDisplaySettingsEx", CharSet = CharSet.Ansi)]
    public static extern ChangeDisplaySettingsResult ChangeDisplaySettingsEx([MarshalAs(UnmanagedType.LPTStr)] string deviceName, ref DEVMODE devMode, IntPtr hwnd, [MarshalAs(UnmanagedType.U4)] ChangeDisplaySettingsFlags flags, IntPtr lParam);

    public DisplaySettingsManager()
    {
    }

    /// <summary>
    /// Asks for mode 0, 1, 2 and so on until EnumDisplaySettings returns 0. That failing call adds
    /// nothing, so a display whose first query fails yields an empty list. Every call reuses the
    /// one record from CreateEmptyMode.
    /// </summary>
    public List<DEVMODE> ListDisplayModes()
    {
        var modes = new List<DEVMODE>();
        var mode = CreateEmptyMode();
        var index = 0;
        var result = 1;
        while (result != 0)
        {
            result = GetDisplayMode(ref mode, index++);
            if (result != 0)
            {
                modes.Add(mode);
            }
        }
        return modes;
    }

    public int GetCurrentMode(ref DEVMODE mode)
    {
        // Passes -1 in place of a mode position and returns the nonzero-on-success result of
        // EnumDisplaySettings unchanged.
        return GetDisplayMode(ref mode, -1);
    }

    /// <summary>
    /// Returns an empty string when the change succeeds and a message otherwise. Result codes not
    /// named in the switch fall to the default text. The null device name sends the change to the
    /// default display device.
    /// </summary>
    public string ApplyDisplayModeMessage(DEVMODE mode, ChangeDisplaySettingsFlags flags)
    {
        var message = string.Empty;
        var result = ChangeDisplaySettingsEx(null, ref mode, IntPtr.Zero, flags, IntPtr.Zero);
        switch (result)
        {
            case ChangeDisplaySettingsResult.DISP_CHANGE_RESTART:
                message = "The computer must be restarted for the graphics mode to work.";
                break;
            case ChangeDisplaySettingsResult.DISP_CHANGE_FAILED:
                message = "The display driver failed the specified graphics mode.";
                break;
            case ChangeDisplaySettingsResult.DISP_CHANGE_BADDUALVIEW:
                message = "The settings change was unsuccessful because the system is DualView capable.";
                break;
            case ChangeDisplaySettingsResult.DISP_CHANGE_BADFLAGS:
                message = "An invalid set of flags was passed in.";
                break;
            case ChangeDisplaySettingsResult.DISP_CHANGE_BADPARAM:
                message = "An invalid parameter was passed in.";
                break;
            case ChangeDisplaySettingsResult.DISP_CHANGE_NOTUPDATED:
                message = "Unable to write settings to the registry.";
                break;
            case ChangeDisplaySettingsResult.DISP_CHANGE_SUCCESSFUL:
                break;
            default:
                message = "The graphics mode is not supported.";
                break;
        }
        return message;
    }

    public DEVMODE CreateEmptyMode()
    {
        var mode = new DEVMODE();
        // Both name fields start as 32 NUL characters. dmSize is filled from the marshalled size
        // because EnumDisplaySettings reads it to know the record's layout.
        mode.dmDeviceName = new string(new char[32]);
        mode.dmFormName = new string(new char[32]);
        mode.dmSize = (short)Marshal.SizeOf(mode);
        return mode;
    }

    private int GetDisplayMode(ref DEVMODE mode, int modeIndex)
    {
        return EnumDisplaySettings(null, modeIndex, ref mode);
    }
}
