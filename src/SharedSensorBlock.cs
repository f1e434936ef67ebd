/*
 * Gives typed access to the fields of one SharedRecord held in a named shared memory block. Each
 * accessor maps a view, reads or writes a single field through an unsafe pointer, then releases
 * the view. No pointer is kept between calls, and two separate reads are not a consistent
 * snapshot. The constructor zeroes the whole record.
 */
using System.Runtime.InteropServices;
using App.Charts;

public sealed partial class SharedSensorBlock
{
  private readonly SharedMemoryBlock memoryBlock;

  /// <summary>
  /// Valid only between MapView and ReleaseView. Outside that window it must not be dereferenced.
  /// </summary>
  private unsafe SharedRecord* record;

  private readonly string name;

  public SharedSensorBlock(string name)
  {
    this.name = name;
    // The block is sized from the marshaled layout of SharedRecord, so exactly one record fits.
    this.memoryBlock = new SharedMemoryBlock(this.Name, (uint) Marshal.SizeOf(typeof (SharedRecord)));
    this.Clear();
  }

  public string Name => this.name;

  private unsafe void MapView() => this.record = (SharedRecord*) this.memoryBlock.MapView().ToPointer();
  private void ReleaseView() => this.memoryBlock.Release();

  public unsafe ushort ReadSample()
  {
    this.MapView();
    ushort num = this.record->Sample;
    this.ReleaseView();
    return num;
  }

  public unsafe void WriteSample(ushort value)
  {
    this.MapView();
    this.record->Sample = value;
    this.ReleaseView();
  }

  public unsafe ushort ReadInterval()
  {
    this.MapView();
    ushort interval = this.record->Interval;
    this.ReleaseView();
    return interval;
  }

  public unsafe void WriteInterval(ushort value)
  {
    this.MapView();
    this.record->Interval = value;
    this.ReleaseView();
  }

  public unsafe ushort ReadThreshold()
  {
    this.MapView();
    ushort threshold = this.record->Threshold;
    this.ReleaseView();
    return threshold;
  }

  public unsafe void WriteThreshold(ushort value)
  {
    this.MapView();
    this.record->Threshold = value;
    this.ReleaseView();
  }

  public unsafe ushort ReadCapacity()
  {
    this.MapView();
    ushort capacity = this.record->Capacity;
    this.ReleaseView();
    return capacity;
  }

  public unsafe void WriteCapacity(ushort value)
  {
    this.MapView();
    this.record->Capacity = value;
    this.ReleaseView();
  }

  public unsafe ushort ReadDataOffset()
  {
    this.MapView();
    // The stored offset is 4 higher than the one exposed. For example, WriteDataOffset(10) stores
    // 14 and ReadDataOffset returns 10. The subtraction wraps as a ushort, so a stored 0, such as
    // after Clear, reads back as 65532.
    ushort num = (ushort) ((uint) this.record->DataOffset - 4U);
    this.ReleaseView();
    return num;
  }

  public unsafe void WriteDataOffset(ushort value)
  {
    this.MapView();
    // Values above 65531 wrap when 4 is added. For example, 65533 is stored as 1.
    this.record->DataOffset = (ushort) ((uint) value + 4U);
    this.ReleaseView();
  }

  public unsafe ushort ReadLength()
  {
    this.MapView();
    ushort length = this.record->Length;
    this.ReleaseView();
    return length;
  }

  public unsafe void WriteLength(ushort value)
  {
    this.MapView();
    this.record->Length = value;
    this.ReleaseView();
  }

  public unsafe ushort ReadFlags()
  {
    this.MapView();
    ushort flags = this.record->Flags;
    this.ReleaseView();
    return flags;
  }

  public unsafe void WriteFlags(ushort value)
  {
    this.MapView();
    this.record->Flags = value;
    this.ReleaseView();
  }

  public unsafe AvxSupport InstructionSet
  {
    get
    {
      this.MapView();
      ushort instructionSet = this.record->InstructionSet;
      this.ReleaseView();
      // The raw number is cast without checking, so a value with no AvxSupport member comes
      // through as an undefined enum value.
      return (AvxSupport) instructionSet;
    }
    set
    {
      this.MapView();
      this.record->InstructionSet = (ushort) value;
      this.ReleaseView();
    }
  }

  /// <summary>
  /// Clears the block, so a worker starts with no errors and no settings left from an earlier run
  /// under the same name.
  /// </summary>
  private unsafe void Clear()
  {
    this.MapView();
    *this.record = new SharedRecord();
    this.ReleaseView();
  }

  /// <summary>
  /// The error count of each thread slot.
  /// </summary>
  public unsafe ushort[] Errors
  {
    get
    {
      this.MapView();
      // The 64 entries are copied into a new managed array, so the result stays usable after the
      // view is released.
      ushort[] errors = new ushort[64];
      for (int index = 0; index < errors.Length; ++index)
        errors[index] = this.record->Errors[index];
      this.ReleaseView();
      return errors;
    }
  }

  public unsafe int ReadAffinityBase()
  {
    this.MapView();
    ushort affinityBase = this.record->AffinityBase;
    this.ReleaseView();
    // Widened to int on return. This class only reads this field and never writes it.
    return affinityBase;
  }

  public unsafe TestMode ReadMode()
  {
    this.MapView();
    ushort mode = this.record->Mode;
    this.ReleaseView();
    return (TestMode) mode;
  }

  public unsafe void WriteMode(TestMode mode)
  {
    this.MapView();
    this.record->Mode = (ushort) mode;
    this.ReleaseView();
  }
}
