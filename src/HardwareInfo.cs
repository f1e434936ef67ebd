/*
 * The constructor creates a NativeBridge, connects it, opens a file from the application base
 * directory and captures a status value into a field; Context returns that bridge.
 */
using System;

public sealed class HardwareInfo : SensorContext
{
  private NativeBridge bridge;
  private int status;

  [MethodTrace]
  public HardwareInfo()
  {
    int firstResult = 0;
    int secondResult = 0;
    this.SetContext(new NativeBridge());
    this.Context().Connect();
    this.Context().TryOpenFile(AppDomain.CurrentDomain.BaseDirectory, StringTable.GetString(1344284235), (uint) int.MaxValue, ref firstResult, ref secondResult);
    this.Context().CaptureStatus(ref this.status);
  }

  public NativeBridge Context()
  {
    return this.bridge;
  }

  private void SetContext(NativeBridge value)
  {
    this.bridge = value;
  }
}
