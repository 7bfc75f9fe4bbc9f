using System;
using System.Management;
using System.Globalization;

#pragma warning disable 1591

public sealed class ValueHelpers {
    // Replaces Convert.ToInt32(), and prevents exceptions
    static CultureInfo cf = CultureInfo.CreateSpecificCulture(StringTable.Get(-1860779925));
    /// <summary>
    /// Any value that fails to convert, including null, a malformed string or one out of range,
    /// yields 0, so callers cannot tell a failure from a real zero.
    /// </summary>
    public static int ToInt(object value) {
        try {
            return Convert.ToInt32(value, cf);
        } catch (Exception) {}
        return 0;
    }
    // Replaces Convert.ToUInt64(), and prevents exceptions
    public static ulong ToUInt64(object value) {
        try {
            return Convert.ToUInt64(value, cf);
        } catch (Exception) {}
        return 0;
    }
    // Replaces Convert.ToDecimal(), and prevents exceptions
    public static decimal ToDecimal(object value) {
        // Parsing uses the fixed culture cf, not the user's locale.
        try {
            return Convert.ToDecimal(value, cf);
        } catch (Exception) {}
        return 0;
    }
    // Returns the smallest value
    public static decimal Min(decimal c, decimal d) {
        return (c < d) ? c : d;
    }
    // Returns the largest value
    public static decimal Max(decimal c, decimal d) {
        return (c > d) ? c : d;
    }
    // Replaces obj.Properties.Value with an exception handler
    public static object GetWmiProperty(ManagementObject obj, string propertyName) {
        object r = null;
        try {
            r = obj.Properties[propertyName].Value;
        } catch (Exception ex) {
            // The original exception is not kept as InnerException; only its message survives,
            // formatted together with the property name.
            throw new Exception(String.Format(StringTable.Get(-1860770758), propertyName, ex.Message));
        }
        return r;
    }
}
