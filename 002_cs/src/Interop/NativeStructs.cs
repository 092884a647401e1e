using System;
using System.Runtime.InteropServices;

namespace Interop
{
    // The win32 structures of NativeMethods and WinAPI. The renaming swapped two names:
    // NativeSize is a POINT and NativePoint is a SIZE (compare utils.win32's UpdateLayeredWindow).

    /// <summary>RECT: X, Y = left, top; Cx, Cy = right, bottom.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRect
    {
        public int X;
        public int Y;
        public int Cx;
        public int Cy;
    }

    /// <summary>POINT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeSize
    {
        public int X;
        public int Y;
    }

    /// <summary>SIZE.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativePoint
    {
        public int Cx;
        public int Cy;
    }

    /// <summary>MSG.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeTimeHeader
    {
        public IntPtr Hwnd;
        public int Message;
        public IntPtr WParam;
        public IntPtr LParam;
        public int Time;
        public int X;
        public int Y;
    }

    /// <summary>PAINTSTRUCT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeWindowInfo
    {
        public IntPtr Hdc;
        public int Erase;
        public NativeRect Paint;
        public int Restore;
        public int IncUpdate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Reserved;
    }

    /// <summary>BLENDFUNCTION.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NativePacket
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

    /// <summary>TRACKMOUSEEVENT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeFileInfo
    {
        public uint Size;
        public uint Flags;
        public IntPtr Hwnd;
        public uint HoverTime;
    }

    /// <summary>LOGBRUSH.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeVersion
    {
        public uint Style;
        public uint Color;
        public IntPtr Hatch;
    }

    /// <summary>The colour index of GetSysColor.</summary>
    internal enum Status
    {
        ScrollBar = 0,
        Background = 1,
        ActiveCaption = 2,
        InactiveCaption = 3,
        Menu = 4,
        Window = 5,
        WindowFrame = 6,
        MenuText = 7,
        WindowText = 8,
        CaptionText = 9,
        ActiveBorder = 10,
        InactiveBorder = 11,
        AppWorkspace = 12,
        Highlight = 13,
        HighlightText = 14,
        ButtonFace = 15,
        ButtonShadow = 16,
        GrayText = 17,
        ButtonText = 18,
        InactiveCaptionText = 19,
        ButtonHighlight = 20
    }
}
