/*
 * Groups enumerations for redistributable versions, AVX support levels, hardware categories and
 * component types.
 */
namespace Monitoring
{
    public enum VcRedistVersion { AMD64, v2012, v2019 }

    public enum AvxSupport { NoAvx, Avx, Avx2, Avx512 }

    public enum HardwareCategory { Cpu, Gpu, Motherboard, Storage, Other }

    public enum ComponentType { Cpu, Gpu, PowerSupply, Motherboard, Storage, Memory }
}
