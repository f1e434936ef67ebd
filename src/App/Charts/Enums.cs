/// <summary>
/// Enumerations name the load-test kinds, sensor kinds, test lifecycle states, runtime targets and
/// AVX support levels, and hold no logic; LoadTestKind sits outside the App.Charts namespace.
/// </summary>
public enum LoadTestKind
{
    CpuLandara,
    CpuLinpack,
    Gpu3D,
    PowerSupply
}

namespace App.Charts
{
    public enum SensorKind
    {
        Temperature,
        Voltage,
        Fan,
        Power
    }
    public enum TestState
    {
        Idle,
        FirstIdlePeriod,
        Testing,
        SecondIdlePeriod,
        Finished,
        Cancelled,
        Overheat,
        Crashed
    }
    public enum RuntimeTarget
    {
        AMD64,
        v2012,
        v2019
    }
    public enum AvxSupport
    {
        NoAvx,
        Avx,
        Avx2,
        Avx512
    }
}
