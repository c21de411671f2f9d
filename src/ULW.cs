/*
 * Declares Win32 imports and blittable structs for drawing a per-pixel-alpha layered window. A
 * device context comes from GetDC, and CreateCompatibleDC derives a memory DC from it.
 * SelectObject puts a bitmap into that memory DC before UpdateLayeredWindow applies a
 * BlendFunction. The DCs and objects are then released or deleted.
 */
using System;
using System.Runtime.InteropServices;

public static partial class NativeMethods
{
	/// <summary>
	/// SetLastError = true lets Marshal.GetLastWin32Error report why the call failed.
	/// </summary>
	[DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
	internal static extern Bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref NativePoint pptDst, ref NativeSize psize, IntPtr hdcSrc, ref NativePoint pptSrc, int crKey, ref BlendFunction pblend, int flags);

	[DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
	internal static extern IntPtr CreateCompatibleDC(IntPtr hDC);

	[DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
	internal static extern IntPtr GetDC(IntPtr hWnd);

	/// <summary>
	/// Unlike GetDC, this import does not set SetLastError.
	/// </summary>
	[DllImport("user32.dll", ExactSpelling = true)]
	internal static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

	[DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
	internal static extern Bool DeleteDC(IntPtr hdc);

	[DllImport("gdi32.dll", ExactSpelling = true)]
	internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

	[DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
	internal static extern Bool DeleteObject(IntPtr hObject);
}

/// <summary>
/// Pack = 1 with this field order gives a 4-byte pixel laid out Blue, Green, Red, Alpha, matching
/// 32-bit ARGB bitmap memory on little-endian Windows.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ArgbPixel
{
	public byte Blue;

	public byte Green;

	public byte Red;

	public byte Alpha;
}

/// <summary>
/// The four bytes follow the Win32 BLENDFUNCTION layout. With SourceConstantAlpha at 255, per-pixel
/// alpha is not scaled further.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BlendFunction
{
	public byte BlendOp;

	public byte BlendFlags;

	public byte SourceConstantAlpha;

	public byte AlphaFormat;
}
