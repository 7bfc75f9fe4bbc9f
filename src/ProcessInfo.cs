/*
 * Resolves a process id to its executable path and a handle that can be waited on. OpenById first
 * tries the managed Process API. If that throws for any reason, it opens the process natively and
 * queries the image name instead. Either way the handle ends up in processHandle, which
 * WaitForExit waits on and Dispose releases. An instance whose handle stayed zero reports as
 * already exited.
 */
using System;
using System.Diagnostics;
using RadeonPro;
using Process = System.Diagnostics.Process;

public sealed class ProcessInfo : IDisposable
{
    // Variables
    private uint currentProcessId;
    private IntPtr processHandle;
    public ImageDetails details;
    public Process process;

    public ProcessInfo()
    {
        this.details = new ImageDetails();
        currentProcessId = 0;
        processHandle = IntPtr.Zero;
    }

    public uint GetProcessId()
    {
        return currentProcessId;
    }

    public string GetImagePath()
    {
        return details.FilePath;
    }

    public static ProcessInfo OpenById(int id)
    {
        return OpenById((uint)id);
    }

    public static ProcessInfo OpenById(uint id)
    {
        ProcessInfo info = new ProcessInfo();

        // Try getting the processHandle
        try
        {
            Process p = Process.GetProcessById((int)id);
            if (p != null)
            {
                // Reading MainModule can throw for protected processes, and a null is turned into
                // an exception as well, so both cases end in the native fallback.
                if (p.MainModule == null)
                    throw new Exception("Access denied to process!");

                info.currentProcessId = (uint)p.Id;
                info.details.FilePath = p.MainModule != null ? p.MainModule.FileName : string.Empty;
                info.processHandle = p.Handle;
                info.process = p;
            }
        }
        catch (Exception)
        {
            // The id is recorded even if OpenProcess then fails; the handle stays zero and
            // FilePath keeps its default null.
            info.currentProcessId = id;
            // PROCESS_QUERY_INFORMATION | PROCESS_VM_READ | SYNCHRONIZE
            info.processHandle = NativeMethods.OpenProcess(0x00000400u | 0x00000010u | 0x00100000u,
                0, id);

            if (info.processHandle != IntPtr.Zero)
            {
                // dwSize goes in as the buffer capacity of 512 characters and comes back as the
                // length written, which trims the space padding off imagePath.
                uint dwSize = 512;
                string imagePath = new string(' ', (int)dwSize);

                NativeMethods.QueryFullProcessImageName(info.processHandle, 0x00000000, imagePath, ref dwSize);

                info.details.FilePath = imagePath.Substring(0, (int)dwSize);
            }
        }

        return info;
    }

    public void Dispose()
    {
        if (processHandle != IntPtr.Zero)
        {
            // The wrapped process owns its handle; one from the native fallback is closed here.
            if (process != null)
                process.Dispose();
            else
                NativeMethods.CloseHandle(processHandle);
            // Zeroing the handle makes a second Dispose a no-op and makes WaitForExit report the
            // process as exited.
            processHandle = IntPtr.Zero;
        }
    }

    public bool WaitForExit(uint timeout)
    {
        if (processHandle == IntPtr.Zero)
            return true;

        uint result = NativeMethods.WaitForSingleObject(processHandle, timeout);
        // 0x102 is WAIT_TIMEOUT; any other result, including a failed wait, counts as exited.
        if (result == 0x00000102)
            return false;
        return true;
    }

    public sealed class ImageDetails
    {
        public string FilePath;
    }
}
