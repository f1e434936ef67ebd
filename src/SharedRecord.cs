/// <summary>
/// Layout of a stress worker's shared block: its settings words, the affinity base and one error
/// counter for each of its at most 64 threads.
/// </summary>
internal unsafe struct SharedRecord
{
    public ushort asv;
    public ushort asw;
    public ushort asx;
    public ushort asy;
    public ushort asz;
    public ushort ata;
    public ushort atb;
    public ushort atc;
    public ushort atd;
    public ushort AffinityBase;
    public fixed ushort Errors[64];
}
