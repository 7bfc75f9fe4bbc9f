/*
 * Reads and writes named values under the current user's script settings key. When that key is
 * missing, both methods open or create a RadeonPro key under Software\Wow6432Node\AMD instead.
 */
using System;
using Microsoft.Win32;
using RadeonPro;

public sealed class RegistrySettings {
	public RegistrySettings() {
	}

	public static object GetRegistryValue(string valuename, object defval) {
	
		// VK_CONTROL (17): while Ctrl is held, stored settings are ignored and the default is
		// returned.
		if ((NativeMethods.GetAsyncKeyState(17) & 0x8000) != 0) {
			return defval;
		}
		
		object retval = defval;
		
		RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\AMD\RadeonPro\V1\Script", false);
		
		if (rk == null)
		{
			// CreateSubKey opens the key if it exists and creates it otherwise, so reading can
			// create it. A missing AMD parent leaves rk null, and any exception returns defval.
			try
			{
				using (RegistryKey parent = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\AMD", true))
				{
					if (parent != null)
						rk = parent.CreateSubKey("RadeonPro");
				}
			}
			catch (Exception) { return defval; }
		}
		
		if (rk != null)
		{
			// GetValue gives defval when the value name is absent.
			retval = rk.GetValue(valuename, defval);
			rk.Close();
		}
		
		return retval;
	} // GetRegistryValue
	
	public static void SetRegistryValue(string valuename, object value) {
		// Every exception is swallowed, so a failed write is silent.
		try {
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\AMD\RadeonPro\V1\Script", true);
			
			if (rk == null) {
				try {
					using (RegistryKey parent = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\AMD", true)) {
						if (parent != null)
							rk = parent.CreateSubKey("RadeonPro");
					}
				} catch (Exception) { return; }
			}
			
			if (rk != null) {
				rk.SetValue(valuename, value);
				rk.Close();
			}
		} catch (Exception) { }
	} // SetRegistryValue
} // class
