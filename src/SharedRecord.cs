/// <summary>
/// Layout of a stress worker's shared block: its settings words, the affinity base and one error
/// counter for each of its at most 64 threads.
/// </summary>
internal unsafe struct SharedRecord
{
    public ushort Sample;
    public ushort Interval;
    public ushort Threshold;
    public ushort Capacity;
    public ushort DataOffset;
    public ushort Length;
    public ushort InstructionSet;
    public ushort Mode;
    public ushort Flags;
    public ushort AffinityBase;
    public fixed ushort Errors[64];
}
