/*
 * Declares static P/Invoke entry points into user32 and gdi32 for windows, device contexts,
 * painting, message loops, focus, carets and GDI paths. Callers must pair the calls as Win32
 * requires, such as GetDC with ReleaseDC and BeginPaint with EndPaint. Structs passed by ref must
 * match the layouts the Win32 functions expect.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop
{
    internal class NativeMethods
    {

        /// <summary>
        /// CharSet.Auto binds to the Unicode W variants on NT-based Windows. The DC returned covers
        /// the whole window, non-client area included, and must go back through ReleaseDC.
        /// </summary>
        [DllImport("User32", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern void AdjustWindowRectEx(ref NativeRect lpRect, int dwStyle, bool bMenu, int dwExStyle);

        /// <summary>
        /// After this call, the system no longer swaps an unresponsive window of this process for a
        /// ghost window, for the rest of the process's life.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern void DisableProcessWindowsGhosting();

        /// <summary>
        /// The rectangle and region are IntPtr so callers can pass IntPtr.Zero to act on the whole
        /// client area.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool RedrawWindow(IntPtr hWnd, IntPtr rect, IntPtr region, uint flags);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool LockWindowUpdate(IntPtr windowHandle);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetClientRect(IntPtr windowHandle, ref NativeRect rect);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SystemParametersInfo(uint num1, uint num2, ref int num3, uint num4);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool AnimateWindow(IntPtr windowHandle, uint time, uint flags);

        /// <summary>
        /// This overload marks only the given rectangle; the next one takes IntPtr.Zero to
        /// invalidate the whole client area.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool InvalidateRect(IntPtr hwnd, ref NativeRect lpRect, bool bErase);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool InvalidateRect(IntPtr hwnd, IntPtr utoZero, bool erase);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr LoadCursor(IntPtr hInstance, uint lpCursorName);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SetCursor(IntPtr hCursor);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool ReleaseCapture();

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool WaitMessage();

        /// <summary>
        /// Calling TranslateMessage on each message before DispatchMessage lets key messages post
        /// their character messages.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool TranslateMessage(ref NativeTimeHeader m);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool DispatchMessage(ref NativeTimeHeader m);

        /// <summary>
        /// PostMessage queues the message and returns at once; SendMessage below waits until the
        /// window procedure has handled it and returns its result.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool PostMessage(IntPtr hwnd, int msg, uint wParam, uint lParam);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern uint SendMessage(IntPtr hwnd, int msg, uint wParam, uint lParam);

        /// <summary>
        /// GetMessage blocks until a message arrives and returns false on WM_QUIT; PeekMessage
        /// below returns at once, its flags deciding whether the message is removed.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetMessage(ref NativeTimeHeader m, int hwnd, uint msgFilterMin, uint msgFilterMax);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool PeekMessage(ref NativeTimeHeader m, int hwnd, uint msgFilterMin, uint msgFilterMax, uint flags);

        /// <summary>
        /// Each BeginPaint, used while handling WM_PAINT, must be matched by EndPaint with the same
        /// window and structure.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr BeginPaint(IntPtr hWnd, ref NativeWindowInfo lpPaint);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool EndPaint(IntPtr hWnd, ref NativeWindowInfo ps);

        /// <summary>
        /// Each DC from GetDC or GetDCEx must be released with ReleaseDC for the same window.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetDC(IntPtr windowHandle);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRegion, uint flags);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int ReleaseDC(IntPtr hwnd, IntPtr dc);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int ShowWindow(IntPtr hwnd, short cmdShow);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Win32 takes, in order, the destination position, window size, source position, color
        /// key, blend settings and flags; the window must have the layered extended style.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool UpdateLayeredWindow(
          IntPtr hwnd,
          IntPtr hdcDst,
          ref NativeSize pptDst,
          ref NativePoint psize,
          IntPtr hdcSrc,
          ref NativeSize pprSrc,
          int colorKey,
          ref NativePacket pblend,
          int dwFlags);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetWindowRect(IntPtr hWnd, ref NativeRect lpRect);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool ClientToScreen(IntPtr hWnd, ref NativeSize lpPoint);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool ScreenToClient(IntPtr hWnd, ref NativeSize lpPoint);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool TrackMouseEvent(ref NativeFileInfo tme);

        /// <summary>
        /// After a successful call the system owns the region handle, so the caller must not delete
        /// it.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SetWindowRgn(IntPtr hwnd, IntPtr hRgn, bool fRedraw);

        /// <summary>
        /// The high bit of the result is set while the key is down; the low bit holds the toggle
        /// state.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern ushort GetKeyState(int virtKey);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// The rectangle is drawn with XOR, so drawing it again removes it.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool DrawFocusRect(IntPtr hdc, ref NativeRect lpRect);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool HideCaret(IntPtr hWnd);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool ShowCaret(IntPtr hWnd);

        /// <summary>
        /// The Status value is passed as the color index; the result is a COLORREF with red in the
        /// low byte.
        /// </summary>
        [DllImport("User32.dll")]
        internal static extern uint GetSysColor(Status msg);

        [DllImport("gdi32.dll")]
        internal static extern int SetBkMode(IntPtr hdc, int mode);

        /// <summary>
        /// With no CharSet these gdi32 imports use the Ansi default, so text is marshalled to
        /// TextOutA; length is the number of characters to draw.
        /// </summary>
        [DllImport("gdi32.dll")]
        internal static extern bool TextOut(IntPtr hdc, int x, int y, string text, int length);

        /// <summary>
        /// BeginPath opens a path on the DC, drawing calls such as TextOut add outlines, EndPath
        /// closes it, and FillPath fills and discards it.
        /// </summary>
        [DllImport("gdi32.dll")]
        internal static extern bool BeginPath(IntPtr hdc);

        [DllImport("gdi32.dll")]
        internal static extern bool EndPath(IntPtr hdc);

        [DllImport("gdi32.dll")]
        internal static extern bool FillPath(IntPtr hdc);
    }
}
