/*
 * Wraps a named Win32 file mapping backed by the paging file, a memory area that other processes
 * can open by name. The constructor creates the mapping, MapView opens it again by name and maps a
 * read/write view, and ViewPointer returns that view. Release unmaps the view and closes the
 * opened handle and can be called more than once; Dispose also closes the handle that created the
 * mapping.
 */
using System;
using System.Runtime.InteropServices;

public sealed partial class SharedMemoryBlock : IDisposable
{
  /// <summary>
  /// Passing this value as the file handle makes the mapping use the paging file instead of a disk
  /// file.
  /// </summary>
  private static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
  private string name;
  private IntPtr mappingHandle;
  private IntPtr viewPointer;
  /// <summary>
  /// The handle that created the mapping keeps it, and what was written to it, alive between views;
  /// Dispose closes it.
  /// </summary>
  private IntPtr createdHandle;

  [DllImport("kernel32.dll", EntryPoint = "CreateFileMapping", SetLastError = true)]
  private static extern IntPtr CreateFileMapping(IntPtr file, int attributes, SharedMemoryBlock.PageProtection protection, uint maximumSizeHigh, uint maximumSizeLow, string name);

  [DllImport("kernel32.dll", EntryPoint = "OpenFileMapping", SetLastError = true)]
  private static extern IntPtr OpenFileMapping(SharedMemoryBlock.MapAccess access, bool inheritHandle, string name);

  [DllImport("kernel32.dll", EntryPoint = "MapViewOfFile", SetLastError = true)]
  private static extern IntPtr MapViewOfFile(IntPtr mapping, SharedMemoryBlock.MapAccess access, uint offsetHigh, uint offsetLow, uint length);

  [DllImport("Kernel32.dll", EntryPoint = "UnmapViewOfFile")]
  private static extern bool UnmapViewOfFile(IntPtr view);

  [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
  private static extern int CloseHandle(IntPtr handle);

  public SharedMemoryBlock(string name, uint size)
  {
    // Size is passed as the low 32 bits with the high part zero, so it is limited to what a uint
    // holds.
    this.createdHandle = SharedMemoryBlock.CreateFileMapping(SharedMemoryBlock.InvalidHandleValue, 0, SharedMemoryBlock.PageProtection.ReadWrite, 0U, size, name);
    this.name = name;
  }

  public IntPtr ViewPointer()
  {
    return this.viewPointer;
  }

  public IntPtr MapView()
  {
    // A failed open throws with the Win32 error code appended to the message.
    this.mappingHandle = SharedMemoryBlock.OpenFileMapping(SharedMemoryBlock.MapAccess.ReadWrite, false, this.name);
    if (this.mappingHandle == IntPtr.Zero)
      throw new Exception(StringTable.GetString(1344274844) + Marshal.GetLastWin32Error());
    // Offsets of zero and a length of zero map the whole mapping from its start.
    this.viewPointer = SharedMemoryBlock.MapViewOfFile(this.mappingHandle, SharedMemoryBlock.MapAccess.ReadWrite, 0U, 0U, 0U);
    if (this.viewPointer == IntPtr.Zero)
      throw new Exception(StringTable.GetString(1344278118) + Marshal.GetLastWin32Error());
    return this.viewPointer;
  }

  public void Release()
  {
    if (this.viewPointer != IntPtr.Zero)
      SharedMemoryBlock.UnmapViewOfFile(this.viewPointer);
    if (this.mappingHandle != IntPtr.Zero)
      SharedMemoryBlock.CloseHandle(this.mappingHandle);
    // Zeroing both fields makes a second Release do nothing.
    this.viewPointer = this.mappingHandle = IntPtr.Zero;
  }

  /// <summary>
  /// Releases the view first, then closes the creating handle.
  /// </summary>
  public void Dispose()
  {
    this.Release();
    if (this.createdHandle != IntPtr.Zero)
      SharedMemoryBlock.CloseHandle(this.createdHandle);
    this.createdHandle = IntPtr.Zero;
  }

  /// <summary>
  /// Win32 page protection of a new mapping.
  /// </summary>
  public enum PageProtection
  {
    ReadWrite = 0x04
  }

  /// <summary>
  /// Win32 access to a mapping and its views.
  /// </summary>
  public enum MapAccess
  {
    ReadWrite = 0x06
  }
}
