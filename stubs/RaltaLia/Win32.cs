// Stand-in for the Windows host calls of the maker's Win32 helper class: the process snapshot
// (Toolhelp) is read from /proc, a process run by mono being listed by the .exe it runs, and the
// window calls (FindWindow, ShowWindow, SetForegroundWindow) act on X11 top-level windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace RaltaLia
{
    /// <summary>
    /// CreateToolhelp32Snapshot ignores flags and processId and always lists processes. Windows
    /// instead returns INVALID_HANDLE_VALUE on failure, while this stub always returns a new
    /// handle.
    /// </summary>
    public static class Win32
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PROCESSENTRY32
        {
            public uint dwSize;
            public uint th32ProcessID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
        }

        private class Snapshot
        {
            public List<KeyValuePair<uint, string>> Processes = new List<KeyValuePair<uint, string>>();
            public int Next;
        }

        private static Dictionary<long, Snapshot> mSnapshots = new Dictionary<long, Snapshot>();
        private static long mLastHandle;

        /// <summary>
        /// The name a process is known by: the .exe a mono process runs, else its program name.
        /// </summary>
        private static string ExeName(string[] args)
        {
            if (Path.GetFileName(args[0]).StartsWith("mono"))
            {
                foreach (string arg in args)
                {
                    if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                        return Path.GetFileName(arg);
                }
            }
            return Path.GetFileName(args[0]);
        }

        public static IntPtr CreateToolhelp32Snapshot(uint flags, uint processId)
        {
            Snapshot snapshot = new Snapshot();
            foreach (string directory in Directory.GetDirectories("/proc"))
            {
                uint pid;
                if (!uint.TryParse(Path.GetFileName(directory), out pid))
                    continue;
                try
                {
                    string[] args = File.ReadAllText(Path.Combine(directory, "cmdline")).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length > 0)
                        snapshot.Processes.Add(new KeyValuePair<uint, string>(pid, ExeName(args)));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            lock (mSnapshots)
            {
                mSnapshots[++mLastHandle] = snapshot;
                return new IntPtr(mLastHandle);
            }
        }

        private static int Fill(IntPtr handle, ref PROCESSENTRY32 entry, bool first)
        {
            Snapshot snapshot;
            lock (mSnapshots)
            {
                if (!mSnapshots.TryGetValue(handle.ToInt64(), out snapshot))
                    return 0;
            }
            if (first)
                snapshot.Next = 0;
            if (snapshot.Next >= snapshot.Processes.Count)
                return 0;
            KeyValuePair<uint, string> process = snapshot.Processes[snapshot.Next++];
            entry.th32ProcessID = process.Key;
            entry.szExeFile = process.Value;
            return 1;
        }

        /// <summary>
        /// dwSize is never read here. Windows fails Process32First when dwSize is not set to the
        /// struct's size.
        /// </summary>
        public static int Process32First(IntPtr snapshot, ref PROCESSENTRY32 entry)
        {
            return Fill(snapshot, ref entry, true);
        }

        public static int Process32Next(IntPtr snapshot, ref PROCESSENTRY32 entry)
        {
            return Fill(snapshot, ref entry, false);
        }

        public static bool CloseHandle(IntPtr handle)
        {
            lock (mSnapshots)
            {
                return mSnapshots.Remove(handle.ToInt64());
            }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")]
        private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11.so.6")]
        private static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")]
        private static extern int XMapRaised(IntPtr display, IntPtr window);
        [DllImport("libX11.so.6")]
        private static extern int XRaiseWindow(IntPtr display, IntPtr window);
        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        /// <summary>
        /// All descendant windows are searched, not only top-level ones as Windows FindWindow does.
        /// className is ignored.
        /// </summary>
        private static IntPtr Find(IntPtr display, IntPtr window, string title)
        {
            IntPtr name;
            if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
            {
                string text = Marshal.PtrToStringAnsi(name);
                XFree(name);
                if (text == title)
                    return window;
            }
            IntPtr root, parent, children;
            int count;
            if (XQueryTree(display, window, out root, out parent, out children, out count) == 0)
                return IntPtr.Zero;
            IntPtr found = IntPtr.Zero;
            for (int i = 0; i < count && found == IntPtr.Zero; i++)
                found = Find(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), title);
            if (children != IntPtr.Zero)
                XFree(children);
            return found;
        }

        private static int OnDisplay(Func<IntPtr, int> action)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return 0;
            try
            {
                int result = action(display);
                XFlush(display);
                return result;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>
        /// The first window whose title is windowName (the class is not looked at), or 0.
        /// </summary>
        public static int FindWindow(string className, string windowName)
        {
            return OnDisplay(display => (int)Find(display, XDefaultRootWindow(display), windowName).ToInt64());
        }

        /// <summary>
        /// command is ignored, so even SW_HIDE maps and raises the window. Windows returns whether
        /// the window was visible before, not whether the call worked.
        /// </summary>
        public static bool ShowWindow(uint hWnd, int command)
        {
            return hWnd != 0 && OnDisplay(display => XMapRaised(display, new IntPtr(hWnd))) != 0;
        }

        public static bool SetForegroundWindow(uint hWnd)
        {
            return hWnd != 0 && OnDisplay(display => XRaiseWindow(display, new IntPtr(hWnd))) != 0;
        }
    }
}
