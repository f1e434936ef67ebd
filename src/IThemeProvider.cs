using System.Collections.Generic;
using App.Charts;

/// <summary>
/// The power supply test: the CPU and GPU tests run together, with their options.
/// </summary>
public interface IThemeProvider : BenchmarkTest
{
    bool IsFullScreen { get; set; }

    int ResX { get; set; }

    int ResY { get; set; }

    int GraphicCardId { get; set; }

    AvxSupport CpuOcctInstructionSet { get; set; }

    void UpdateSensors(List<SensorReading> readings);
}
