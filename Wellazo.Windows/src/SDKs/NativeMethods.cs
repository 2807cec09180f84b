namespace Wellazo.Windows.SDKs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// SetWindowPos的hWndInsertAfter参数，窗口在Z序中的位置
    /// </summary>
    public enum WndlnsertAfter
    {
        HWND_TOPMOST = -1,
        HWND_NOTOPMOST = -2,
        TopMost = HWND_TOPMOST,
    }

    /// <summary>
    /// Win32 API
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// 改变窗口的位置、大小和Z序，成功时返回非零值
        /// </summary>
        public static int SetWindowPos(IntPtr hWnd, WndlnsertAfter hWndInsertAfter, int x, int y, int cx, int cy, int uFlags)
        {
            // hWndInsertAfter is a handle, so the value is passed pointer-sized.
            return SetWindowPos(hWnd, new IntPtr((int)hWndInsertAfter), x, y, cx, cy, uFlags);
        }

        [DllImport("user32.dll")]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

        /// <summary>
        /// 关闭一个打开的句柄
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}
