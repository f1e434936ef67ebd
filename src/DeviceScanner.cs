/// <summary>
/// Answers board, BIOS and chipset queries by forwarding each getter to a different text getter on
/// the bridge returned by the shared SensorContext. The scanner stores nothing besides the context,
/// so every call asks the bridge again instead of using a cached value.
/// </summary>
public sealed class DeviceScanner : IDeviceScanner
{
  private readonly SensorContext context;

  public DeviceScanner(SensorContext context)
  {
    this.context = context;
  }

  public string GetProductName()
  {
    return this.context.Context().GetTextSerial();
  }

  public string GetBoardVersion()
  {
    return this.context.Context().GetTextKey();
  }

  public string GetManufacturer()
  {
    return this.context.Context().GetTextSource();
  }

  public string GetSocketType()
  {
    return this.context.Context().GetTextSummary();
  }

  public string GetSerialNumber()
  {
    return this.context.Context().GetTextDetail();
  }

  public string GetBiosVendor()
  {
    return this.context.Context().GetTextNote();
  }

  public string GetBiosVersion()
  {
    return this.context.Context().GetTextCode();
  }

  public string GetBiosDate()
  {
    return this.context.Context().GetTextTag();
  }

  public string GetChipsetName()
  {
    return this.context.Context().GetTextType();
  }

  public string GetUuid()
  {
    return this.context.Context().GetTextClass();
  }

  public string GetChipsetVendor()
  {
    return this.context.Context().GetTextCategory();
  }

  public string GetSmbiosVersion()
  {
    return this.context.Context().GetTextGroup();
  }
}
