/*
 * Declares GDI functions from gdi32.dll for native drawing. They cover copying between device
 * contexts, making memory contexts and bitmaps, building and selecting clip regions, filling
 * rectangles, reading and setting pixels, and deleting GDI objects. Handles returned here are
 * native and must be released by the caller through DeleteObject or DeleteDC.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop
{
	internal class WinAPI
	{
		/// <summary>
		/// Copies a width by height block between device contexts; rasterOp chooses how source and
		/// destination combine.
		/// </summary>
		[DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rasterOp); 
        
		[DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int ExcludeClipRect(IntPtr hdc, int left, int top, int right, int bottom);

		[DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height); 

		/// <summary>
		/// Combines two regions into rgndst; flags selects the combine mode, and the result reports
		/// the region type or an error.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int CombineRgn(IntPtr rgndst, IntPtr rgnsrc1, IntPtr rgnsrc2, int flags);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr CreateRectRgn(int Left, int Top, int Right, int Bottom);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr CreateRectRgnIndirect(ref NativeRect r);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int GetClipBox(IntPtr hdc, ref NativeRect r);

		/// <summary>
		/// Fills r with a copy of the clip region, which must be a region created beforehand;
		/// returns 0 when the context has no clip region.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int GetClipRgn(IntPtr hdc, ref IntPtr r);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int SelectClipRgn(IntPtr hdc, IntPtr r2);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr CreateBrushIndirect(ref NativeVersion brush);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern bool PatBlt(IntPtr hdc, int left, int top, int width, int height, uint ROP); 

		/// <summary>
		/// Frees a pen, brush, bitmap, font or region handle, whatever the parameter name says; an
		/// object still selected into a context should be swapped out with SelectObject first.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr DeleteObject(IntPtr hdc);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern bool DeleteDC(IntPtr hdc);

		/// <summary>
		/// Returns the object of the same kind that was selected before, which callers restore
		/// before deleting their own.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);
        
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        
		/// <summary>
		/// Colours are COLORREF values laid out as 0x00BBGGRR.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int SetPixel(IntPtr hdc, int X, int Y, int crColor);        
        
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		internal static extern int GetPixel(IntPtr hdc, int X, int Y);        
	}
}
