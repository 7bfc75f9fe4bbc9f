/*
 * Tracks a window and a process handle for each process id. SendCloseMessages, which CloseAll and
 * Dispose call, sends each tracked window a message, waits on its process handle and closes that
 * handle, then forgets every entry. Registered handlers can veto a window. The constructor zeroes
 * the first 16 bytes of the "JavascriptPro" stream, and WriteProcessInfo stores a window handle at
 * offset 4 and this process's id at offset 8.
 */
using System;
using System.Collections.Generic;
using RadeonPro;

public sealed class ProcessWindowCloser: IDisposable
{
	/// <summary>
	/// Returning false leaves that window without a message.
	/// </summary>
	public delegate bool ShouldCloseHandler(int pid, IntPtr window);

	private RpssdStream m_glMemory;
	Dictionary<int, IntPtr> m_pidWindow;
	Dictionary<int, IntPtr> m_pidhProcess;
	ShouldCloseHandler m_killProcessTest;
	
	public ProcessWindowCloser()
	{
		m_pidWindow  =new Dictionary<int, IntPtr>();
		m_pidhProcess = new Dictionary<int, IntPtr>();
		m_glMemory = RpssdStream.Open("JavascriptPro", 16);
		byte[] blankPID = new byte[16];
		m_glMemory.Write(0, blankPID);
	} // ctor
	
	public void AddShouldCloseHandler(ShouldCloseHandler deleg) {
		// When several handlers are combined, invoking them yields only the last handler's return
		// value.
		m_killProcessTest = (ShouldCloseHandler)Delegate.Combine(m_killProcessTest, deleg);
	}

	public void RemoveShouldCloseHandler(ShouldCloseHandler deleg) {
		m_killProcessTest = (ShouldCloseHandler)Delegate.Remove(m_killProcessTest, deleg);
	}

	public void WriteProcessInfo(IntPtr hWnd)
	{
		uint dwProcessId =  NativeMethods.GetCurrentProcessId();
		m_glMemory.Write(4, BitConverter.GetBytes((int)hWnd));
		m_glMemory.Write(8, BitConverter.GetBytes((int)dwProcessId));
	}

	/// <summary>
	/// Acts only for CleanupMode.Fail, and drops the entries without closing the process handle,
	/// unlike RemoveWindow.
	/// </summary>
	public void ForgetWindow(int pid, CleanupMode res)
	{
		if (res == CleanupMode.Fail)
		{
			if (m_pidWindow.ContainsKey(pid))
				m_pidWindow.Remove(pid);

			if (m_pidhProcess.ContainsKey(pid))
				m_pidhProcess.Remove(pid);
		}
	}

	public void RemoveWindow(int pid)
	{
		if (m_pidWindow.ContainsKey(pid))
			m_pidWindow.Remove(pid);
		
		if (m_pidhProcess.ContainsKey(pid)) {
			try
			{
				NativeMethods.CloseHandle(m_pidhProcess[pid]);
			}
			catch (Exception) { }
			m_pidhProcess.Remove(pid);
		}
	}

	/// <summary>
	/// Adds or replaces the window for a pid.
	/// </summary>
	public void TrackWindow(int pid, IntPtr window)
	{
		if (!m_pidWindow.ContainsKey(pid))
			m_pidWindow.Add(pid, window);
		else
			m_pidWindow[pid] = window;
	}

	/// <summary>
	/// Replacing an entry overwrites the stored handle without closing the previous one.
	/// </summary>
	public void TrackProcessHandle(int pid, IntPtr handle)
	{
		if (!m_pidhProcess.ContainsKey(pid))
			m_pidhProcess.Add(pid, handle);
		else
			m_pidhProcess[pid] = handle;
	}

	public void CloseAll()
	{
		SendCloseMessages();
	}
	
	public void SendCloseMessages()
	{
		// Only pids with a known window are visited; a handle without a window is closed here.
		Dictionary<int, WindowEntry> convert = new Dictionary<int, WindowEntry>();
		foreach (int pid in m_pidWindow.Keys)
			convert.Add(pid, new WindowEntry(m_pidWindow[pid], IntPtr.Zero));
		
		foreach (int pid in m_pidhProcess.Keys)
		{
			if (convert.ContainsKey(pid))
			{
				WindowEntry data = convert[pid];
				data.processHandle = m_pidhProcess[pid];
				// WindowEntry is a struct, so the modified copy has to be stored back.
				convert[pid] = data;
			}
			else
				NativeMethods.CloseHandle(m_pidhProcess[pid]);
		}
		
		foreach (int pid in convert.Keys)
		{
			try
			{
				WindowEntry data = convert[pid];
				IntPtr wd = data.windowHandle;
				IntPtr ph = data.processHandle;
				
				// Entries whose window is zero are skipped.
				if (wd != IntPtr.Zero)
				{
					if (m_killProcessTest != null)
					{
						// Any handler returning false skips that window; its handle is closed and its
						// entries are still cleared afterwards.
						if (!m_killProcessTest(pid, wd))
						{
							if (ph != IntPtr.Zero)
								NativeMethods.CloseHandle(ph);
							continue;
						}
					}
					
					// Sent with a 1000 ms timeout, so a window that does not respond does not
					// block the loop for long.
					NativeMethods.SendMessageTimeout(wd, 0x17ED, (IntPtr)0xD4FA9, IntPtr.Zero, 0x0002, 1000, IntPtr.Zero);
					
					if (ph != IntPtr.Zero)
					{
						// Waits up to 5000 ms for the process before closing its handle.
						NativeMethods.WaitForSingleObject(ph, 5000);
						NativeMethods.CloseHandle(ph);
					}
				}
			}
			catch{}
		} // foreach
		
		// Every entry is cleared, including vetoed ones and ones whose message threw.
		m_pidWindow.Clear();
		m_pidhProcess.Clear();
		convert.Clear();
	}
	/// <summary>
	/// A second call finds empty tables and a null stream and does nothing further.
	/// </summary>
	public void Dispose()
	{
		SendCloseMessages();

		if (m_glMemory != null)
		{
			m_glMemory.Dispose();
			m_glMemory = null;
		}
	}
}

/// <summary>
/// A pair of a window handle and a process handle for one pid; either can be IntPtr.Zero.
/// </summary>
public struct WindowEntry
{
	public WindowEntry(IntPtr windowHandle, IntPtr processHandle)
	{
		this.windowHandle = windowHandle;
		this.processHandle = processHandle;
	}
	
	public IntPtr windowHandle, processHandle;
}
