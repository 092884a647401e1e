/*
 * Exposes user32 window, message, painting, caret and cursor functions to managed code through
 * P/Invoke, and wraps a fixed-size block of unmanaged memory. BaseStruct allocates that block with
 * Marshal.AllocHGlobal in its constructor, sized by the virtual Size, and keeps both an IntPtr and
 * a byte pointer to it. FillStruct copies Size bytes from another address into the block, and
 * Dispose frees it, after which the block must not be used.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

namespace utils.win32
{
	// all the needed win32 functions for layered windows, and double buffering
    public class User32 
	{
		/// <summary>
		/// Indices for GetSystemMetrics: 0 returns the primary screen width and 1 its height, in
		/// pixels.
		/// </summary>
		public const int SM_CXSCREEN = 0;
        public const int SM_CYSCREEN = 1;

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();
		
        /// <summary>
        /// Overload taking an int handle; the IntPtr overload further down binds the same export.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(int ptr);

        [DllImport("user32.dll")]
        public static extern bool CreateCaret(IntPtr hWnd, int hBitmap, int nWidth, int nHeight);

        [DllImport("user32.dll")]
        public static extern bool DestroyCaret();

        [DllImport("user32.dll")]
        public static extern bool SetCaretPos(int X, int Y);


		/// <summary>
		/// GetWindowLong and SetWindowLong move 32-bit values; nIndex selects the window attribute,
		/// such as the style or extended style.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowLong(IntPtr hWnd,int nIndex);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int GetCursorPos(ref POINT pos);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int SetWindowLong(IntPtr hWnd,int nIndex,int newLong);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int GetSystemMetrics(int dwFlags);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool SystemParametersInfo(uint uiAction, uint uiParam, ref int bRetValue, uint fWinINI);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool AnimateWindow(IntPtr hWnd, uint dwTime, uint dwFlags);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool InvalidateRect(IntPtr hWnd, ref RECT rect, bool erase);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr LoadCursor(IntPtr hInstance, uint cursor);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SetCursor(IntPtr hCursor);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetFocus();
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SetFocus(IntPtr hWnd);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool ReleaseCapture();

		/// <summary>
		/// With hWnd 0, GetMessage and PeekMessage read messages for any window of the calling
		/// thread, and wFlag tells PeekMessage whether to remove the message from the queue.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool WaitMessage();
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool TranslateMessage(ref MSG msg);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool DispatchMessage(ref MSG msg);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool PostMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam);
		/// <summary>
		/// SendMessage waits for the window procedure and returns its result, while PostMessage
		/// only queues the message and returns at once.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool GetMessage(ref MSG msg, int hWnd, uint wFilterMin, uint wFilterMax);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool PeekMessage(ref MSG msg, int hWnd, uint wFilterMin, uint wFilterMax, uint wFlag);
			
		/// <summary>
		/// BeginPaint and EndPaint must be paired with the same PAINTSTRUCT while handling a paint
		/// message; DCs from GetDC, GetWindowDC and GetDCEx are released with ReleaseDC instead.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT ps);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT ps);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetDC(IntPtr hWnd);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgnClip, uint fdwOptions);

		/// <summary>
		/// The IntPtr overload allows IntPtr.Zero for the update rectangle, meaning the whole
		/// client area; the ref RECT overload passes one specific rectangle.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool RedrawWindow(IntPtr hWnd, IntPtr rectUpdate, IntPtr hRgnUpdate, uint uFlags);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool RedrawWindow(IntPtr hWnd, ref RECT rectUpdate, IntPtr hRgnUpdate, uint uFlags);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int ShowWindow(IntPtr hWnd, short cmdShow);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndAfter, int X, int Y, int Width, int Height, uint flags);

		/// <summary>
		/// Redraws a layered window from a source DC: pptDst and psize give the new screen position
		/// and size, pprSrc the origin in the source DC, crKey a color key and pblend the alpha
		/// blending, with dwFlags choosing which of these apply.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool ClientToScreen(IntPtr hWnd, ref POINT pt);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool ScreenToClient(IntPtr hWnd, ref POINT pt);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENTS tme);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool redraw);

		/// <summary>
		/// The high bit of the result is set while the key is down, and the low bit toggles for
		/// keys such as Caps Lock.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern ushort GetKeyState(int virtKey);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool DrawFocusRect(IntPtr hWnd, ref RECT rect);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool DrawFrameControl(IntPtr hdc, ref RECT lprc, uint uType, uint uState);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool HideCaret(IntPtr hWnd);
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool ShowCaret(IntPtr hWnd);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool DrawEdge(IntPtr hdc, ref RECT qrc, uint edge, uint grfFlags);
    }

	/// <summary>
	/// Owns an unmanaged buffer of Size bytes; subclasses override Size and reach the buffer
	/// through pBlock or PBlock.
	/// </summary>
	public class BaseStruct : IDisposable
	{
		private IntPtr dc;

        public IntPtr PBlock { get { return dc; } }

        /// <summary>
        /// Size is a virtual call here, so a subclass override runs before the subclass constructor
        /// body and must not depend on fields set there.
        /// </summary>
        public unsafe BaseStruct()
		{
			dc = System.Runtime.InteropServices.Marshal.AllocHGlobal(Size);
			pBlock = (byte*)dc.ToPointer();
		}

		/// <summary>
		/// Copies exactly Size bytes from p into the owned block, one byte at a time, so p must
		/// point to at least Size readable bytes. Returns false if an exception is thrown during
		/// the copy, true otherwise.
		/// </summary>
		public unsafe bool FillStruct(IntPtr p)
		{
			try
			{
				int size = Size;
				byte* pointer = (byte*)p.ToPointer();

				for (int i = 0; i < size; i++)
				{
					pBlock[i] = pointer[i];
				}

				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Byte view of the same address as dc, set once in the constructor.
		/// </summary>
		protected unsafe byte* pBlock;

		public virtual int Size { get { return 0; } }

		/// <summary>
		/// Frees the block and zeroes the handle.
		/// </summary>
		public virtual void Dispose()
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal(dc);
			dc = IntPtr.Zero;
		}
	}
}
