/// <summary>
/// Describes a flat, fixed-size binary record: fourteen ushort header fields followed by thirty-two
/// inline blocks of reserved bytes, with no reference fields, so the whole value is blittable.
/// Under the default sequential layout the header takes 28 bytes, the ushort block 60, the thirty
/// byte blocks 7,500 and the int block 120, for 7,708 bytes in all. Declaration order, not the
/// block type numbers, fixes every offset, so moving, inserting or resizing a field shifts every
/// offset after it.
/// </summary>
internal struct LayoutRecord
{
    /// <summary>
    /// Offset 0; each header field is two bytes, so the Nth header field starts at byte 2 times (N
    /// minus 1).
    /// </summary>
    public ushort Word01;

    public ushort Word02;

    /// <summary>
    /// Offset 4; a ushort holds 0 to 65535, narrower than the int SelectedGraphicCardId in
    /// IGpu3DViewModel, so any copy between them needs a cast.
    /// </summary>
    public ushort GraphicCardId;

    public ushort Word04;

    /// <summary>
    /// Offset 8, with ResolutionY at 10; both are ushort, unlike the int ResX and ResY in the view
    /// model interfaces.
    /// </summary>
    public ushort ResolutionX;

    public ushort ResolutionY;

    public ushort Word07;

    /// <summary>
    /// Offset 14, with FullScreen at 16; flags here are two-byte ushort values, not bool, so their
    /// width is part of the layout.
    /// </summary>
    public ushort ErrorDetection;

    public ushort FullScreen;

    public ushort ShaderComplexity;

    /// <summary>
    /// Offset 20; a ushort here, while IGpu3DViewModel types FpsLimit as a string.
    /// </summary>
    public ushort FpsLimit;

    public ushort Word12;

    public ushort Word13;

    /// <summary>
    /// Offset 26, the last header field; the header ends at byte 28.
    /// </summary>
    public ushort SensorCount;

    /// <summary>
    /// Offset 28; its 60 bytes hold 30 ushort slots and end at byte 88.
    /// </summary>
    public FixedUshortBlock60 Block01;

    /// <summary>
    /// Offset 88, the first of thirty 250-byte blocks; Block k, for k from 2 to 31, starts at 88 +
    /// 250 × (k − 2), so Block03 starts at 338.
    /// </summary>
    public FixedByteBlock01 Block02;

    /// <summary>
    /// Its type is FixedByteBlock11, not FixedByteBlock03; every byte block type is 250 bytes, so
    /// this type order changes no offset, only the name of the one declared field reached through
    /// the block.
    /// </summary>
    public FixedByteBlock11 Block03;

    public FixedByteBlock23 Block04;

    public FixedByteBlock24 Block05;

    /// <summary>
    /// Block06 uses FixedByteBlock26 and Block07 uses FixedByteBlock25, at offsets 1088 and 1338.
    /// </summary>
    public FixedByteBlock26 Block06;

    public FixedByteBlock25 Block07;

    public FixedByteBlock27 Block08;

    public FixedByteBlock28 Block09;

    public FixedByteBlock29 Block10;

    public FixedByteBlock30 Block11;

    /// <summary>
    /// Offset 2588; from here through Block20 the type numbers run from 02 upward, apart from the
    /// 05 and 04 swap below.
    /// </summary>
    public FixedByteBlock02 Block12;

    public FixedByteBlock03 Block13;

    /// <summary>
    /// Block14 at 3088 uses FixedByteBlock05 and Block15 at 3338 uses FixedByteBlock04.
    /// </summary>
    public FixedByteBlock05 Block14;

    public FixedByteBlock04 Block15;

    public FixedByteBlock06 Block16;

    public FixedByteBlock07 Block17;

    public FixedByteBlock08 Block18;

    public FixedByteBlock09 Block19;

    public FixedByteBlock10 Block20;

    public FixedByteBlock12 Block21;

    public FixedByteBlock13 Block22;

    public FixedByteBlock14 Block23;

    public FixedByteBlock15 Block24;

    public FixedByteBlock16 Block25;

    public FixedByteBlock17 Block26;

    /// <summary>
    /// Block27 at 6338 uses FixedByteBlock19 and Block28 at 6588 uses FixedByteBlock18.
    /// </summary>
    public FixedByteBlock19 Block27;

    public FixedByteBlock18 Block28;

    public FixedByteBlock20 Block29;

    public FixedByteBlock21 Block30;

    /// <summary>
    /// Offset 7338, the last byte block; it ends at 7588.
    /// </summary>
    public FixedByteBlock22 Block31;

    /// <summary>
    /// Offset 7588, which is divisible by 4, so int alignment adds no padding; its 120 bytes hold
    /// 30 int slots and end at 7708.
    /// </summary>
    public FixedIntBlock120 Block32;

    /// <summary>
    /// Size=250 reserves 250 bytes while only Byte01 at offset 0 is declared, so bytes 1 to 249 are
    /// reachable only by pointer arithmetic from that field in unsafe code; UnsafeValueType marks
    /// the type as holding an unmanaged array that can be overrun. Backs Block02 at offset 88.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock01
    {
        public byte Byte01;
    }

    /// <summary>
    /// Same 250-byte shape; backs Block12 at offset 2588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock02
    {
        public byte Byte02;
    }

    /// <summary>
    /// Backs Block13 at offset 2838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock03
    {
        public byte Byte03;
    }

    /// <summary>
    /// Backs Block15 at offset 3338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock04
    {
        public byte Byte04;
    }

    /// <summary>
    /// Backs Block14 at offset 3088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock05
    {
        public byte Byte05;
    }

    /// <summary>
    /// Backs Block16 at offset 3588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock06
    {
        public byte Byte06;
    }

    /// <summary>
    /// Backs Block17 at offset 3838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock07
    {
        public byte Byte07;
    }

    /// <summary>
    /// Backs Block18 at offset 4088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock08
    {
        public byte Byte08;
    }

    /// <summary>
    /// Backs Block19 at offset 4338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock09
    {
        public byte Byte09;
    }

    /// <summary>
    /// Backs Block20 at offset 4588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock10
    {
        public byte Byte10;
    }

    /// <summary>
    /// Backs Block03 at offset 338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock11
    {
        public byte Byte11;
    }

    /// <summary>
    /// Backs Block21 at offset 4838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock12
    {
        public byte Byte12;
    }

    /// <summary>
    /// Backs Block22 at offset 5088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock13
    {
        public byte Byte13;
    }

    /// <summary>
    /// Backs Block23 at offset 5338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock14
    {
        public byte Byte14;
    }

    /// <summary>
    /// Backs Block24 at offset 5588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock15
    {
        public byte Byte15;
    }

    /// <summary>
    /// Backs Block25 at offset 5838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock16
    {
        public byte Byte16;
    }

    /// <summary>
    /// Backs Block26 at offset 6088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock17
    {
        public byte Byte17;
    }

    /// <summary>
    /// Backs Block28 at offset 6588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock18
    {
        public byte Byte18;
    }

    /// <summary>
    /// Backs Block27 at offset 6338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock19
    {
        public byte Byte19;
    }

    /// <summary>
    /// Backs Block29 at offset 6838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock20
    {
        public byte Byte20;
    }

    /// <summary>
    /// Backs Block30 at offset 7088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock21
    {
        public byte Byte21;
    }

    /// <summary>
    /// Backs Block31 at offset 7338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock22
    {
        public byte Byte22;
    }

    /// <summary>
    /// Backs Block04 at offset 588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock23
    {
        public byte Byte23;
    }

    /// <summary>
    /// Backs Block05 at offset 838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock24
    {
        public byte Byte24;
    }

    /// <summary>
    /// Backs Block07 at offset 1338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock25
    {
        public byte Byte25;
    }

    /// <summary>
    /// Backs Block06 at offset 1088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock26
    {
        public byte Byte26;
    }

    /// <summary>
    /// Backs Block08 at offset 1588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock27
    {
        public byte Byte27;
    }

    /// <summary>
    /// Backs Block09 at offset 1838.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock28
    {
        public byte Byte28;
    }

    /// <summary>
    /// Backs Block10 at offset 2088.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock29
    {
        public byte Byte29;
    }

    /// <summary>
    /// Backs Block11 at offset 2338.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=250)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedByteBlock30
    {
        public byte Byte30;
    }

    /// <summary>
    /// Size is in bytes, so 60 bytes give 30 ushort slots with only the first, Value, declared;
    /// backs Block01 at offset 28.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=60)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedUshortBlock60
    {
        public ushort Value;
    }

    /// <summary>
    /// 120 bytes give 30 int slots with only the first, Value, declared; backs Block32 at offset
    /// 7588.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=120)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct FixedIntBlock120
    {
        public int Value;
    }
}
