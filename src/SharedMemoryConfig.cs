/*
 * Reads and writes the fields of a LayoutRecord kept in a named shared memory block sized to that
 * record. Each accessor maps a view, touches one field through the layout pointer, then releases
 * the view. The pointer is therefore used only between a MapView and the ReleaseView that follows
 * it, and no view stays mapped between calls. Per-sensor data goes into three areas of thirty
 * slots each, holding kinds, names and values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using App.Charts;

public sealed class SharedMemoryConfig {
    private SharedMemoryBlock sharedMemory;
    /// <summary>
    /// Set by each MapView and used right after it. After ReleaseView it must not be dereferenced
    /// until the next MapView.
    /// </summary>
    private unsafe LayoutRecord* layout;

    public SharedMemoryConfig () => this.sharedMemory = new SharedMemoryBlock(StringTable.baa(1344278310U), (uint) Marshal.SizeOf(typeof (LayoutRecord)));

    private unsafe void MapView () => this.layout = (LayoutRecord*) this.sharedMemory.MapView().ToPointer();

    private void ReleaseView () => this.sharedMemory.Release ();

    /// <summary>
    /// Every getter and setter in this class keeps the same map, access, release order. A new field
    /// accessor needs both calls around its pointer access.
    /// </summary>
    public unsafe ushort GetWord01 () {
      this.MapView ();
      var value = this.layout->Word01;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetWord01 (ushort x) {
      this.MapView ();
      this.layout->Word01 = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetWord02 () {
      this.MapView ();
      var value = this.layout->Word02;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetWord02 (ushort x) {
      this.MapView ();
      this.layout->Word02 = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetGraphicCardId () {
      this.MapView ();
      var value = this.layout->GraphicCardId;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetGraphicCardId (ushort x) {
      this.MapView ();
      this.layout->GraphicCardId = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetWord04 () {
      this.MapView ();
      var value = this.layout->Word04;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetWord04 (ushort x) {
      this.MapView ();
      this.layout->Word04 = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetResolutionX () {
      this.MapView ();
      var value = this.layout->ResolutionX;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetResolutionX (ushort x) {
      this.MapView ();
      this.layout->ResolutionX = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetResolutionY () {
      this.MapView ();
      var value = this.layout->ResolutionY;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetResolutionY (ushort x) {
      this.MapView ();
      this.layout->ResolutionY = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetWord07 () {
      this.MapView ();
      var value = this.layout->Word07;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetWord07 (ushort x) {
      this.MapView ();
      this.layout->Word07 = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetErrorDetection () {
      this.MapView ();
      var value = this.layout->ErrorDetection;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetErrorDetection (ushort x) {
      this.MapView ();
      this.layout->ErrorDetection = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetFullScreen () {
      this.MapView ();
      var value = this.layout->FullScreen;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetFullScreen (ushort x) {
      this.MapView ();
      this.layout->FullScreen = x;
      this.ReleaseView ();
    }

    public unsafe ushort GetShaderComplexity () {
      this.MapView ();
      var value = this.layout->ShaderComplexity;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetShaderComplexity (ushort x) {
      this.MapView ();
      this.layout->ShaderComplexity = x;
      this.ReleaseView ();
    }

    public unsafe ushort FpsLimit {
      get {
        this.MapView ();
        var value = this.layout->FpsLimit;
        this.ReleaseView ();
        return value;
      }
      set {
        this.MapView ();
        this.layout->FpsLimit = value;
        this.ReleaseView ();
      }
    }

    public unsafe ushort GetWord12 () {
      this.MapView ();
      var value = this.layout->Word12;
      this.ReleaseView ();
      return value;
    }

    public unsafe ushort GetWord13 () {
      this.MapView ();
      var value = this.layout->Word13;
      this.ReleaseView ();
      return value;
    }

    public unsafe ushort GetSensorCount () {
      this.MapView ();
      var value = this.layout->SensorCount;
      this.ReleaseView ();
      return value;
    }

    public unsafe void SetSensorCount (ushort x) {
      this.MapView ();
      // Counts above 30, the slot count of each per-sensor area, are stored as 30, so 45 is stored
      // as 30. Smaller values, including 0, are stored unchanged.
      if (x > 30)
        this.layout->SensorCount = 30;
      else
        this.layout->SensorCount = x;
      this.ReleaseView ();
    }

    /// <summary>
    /// Names are kept in the thirty 250-byte blocks that follow the kinds, one a sensor. Each WriteSensor
    /// writes nothing for an index outside the thirty slots.
    /// </summary>
    public unsafe void WriteSensor (int index, string name) {
      // The range check runs before MapView, so an out-of-range index maps no view at all.
      if (index < 0 || index >= 30)
        return;
      this.MapView ();
      // Slot i starts i * 250 bytes after the start of Block02, so index 3 starts at byte 750.
      this.WriteAsciiString (name, (byte*) &this.layout->Block02 + index * 250, 250);
      this.ReleaseView ();
    }

    public unsafe void WriteSensor (int index, SensorKind kind) {
      if (index < 0 || index >= 30)
        return;
      this.MapView ();
      (&this.layout->Block01.Value)[index] = (ushort) kind;
      this.ReleaseView ();
    }

    /// <summary>
    /// Values are kept in the last block, one 32-bit slot a sensor.
    /// </summary>
    public unsafe void WriteSensor (int index, float value) {
      if (index < 0 || index >= 30)
        return;
      this.MapView ();
      ((float*) &this.layout->Block32.Value)[index] = value;
      this.ReleaseView ();
    }

    private unsafe void WriteAsciiString (string x, byte* y, int size) {
      // The text is encoded as UTF-8 and then converted to ASCII, where characters outside ASCII
      // come out as '?'.
      var bytes = Encoding.UTF8.GetBytes(x);
      var asciiBytes = Encoding.Convert (Encoding.UTF8, Encoding.ASCII, bytes);
      var length = asciiBytes.Length;
      // At most 248 bytes are copied, followed by a zero byte. A 300-character name writes bytes 0
      // to 247 and a zero at 248, which stays inside a 250-byte slot. An empty name writes only
      // the zero at byte 0.
      if (length > 248)
        length = 248;
      for (var index = 0; index < length; ++index)
        y[index] = asciiBytes[index];
      y[length] = 0;
    }
}
