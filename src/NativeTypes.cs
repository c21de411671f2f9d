using System.Runtime.InteropServices;

/// <summary>
/// Win32 BOOL: four bytes, zero is false.
/// </summary>
public enum Bool
{
	False = 0,
	True = 1
}

/// <summary>
/// Win32 POINT, passed by reference to UpdateLayeredWindow.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NativePoint
{
	public int X;

	public int Y;
}

/// <summary>
/// Win32 SIZE, passed by reference to UpdateLayeredWindow.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NativeSize
{
	public int Width;

	public int Height;
}
