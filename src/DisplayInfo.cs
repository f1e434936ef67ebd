using System.Collections.Generic;

/// <summary>
/// The GPU 3D test and its options; it shows the sensor readings that it is handed.
/// </summary>
public interface DisplayInfo : BenchmarkTest
{
    bool IsFullScreen { get; set; }

    bool IsErrorDetection { get; set; }

    int ResX { get; set; }

    int ResY { get; set; }

    int GraphicCardId { get; set; }

    bool IsMemoryUsageForced { get; set; }

    int MemoryToUse { get; set; }

    int FpsLimit { get; set; }

    int ShaderComplexity { get; set; }

    void SetSensorValues(List<SensorReading> readings);
}
