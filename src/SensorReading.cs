/*
 * Plain holder for one sensor reading: a name, a kind and a float value.
 */
using App.Charts;

public sealed class SensorReading
{
  private string name;
  private SensorKind kind;
  private float value;

  public string Name
  {
    get
    {
      return this.name;
    }
    set
    {
      this.name = value;
    }
  }

  public SensorKind GetComponent()
  {
    return this.kind;
  }

  public void SetComponent(SensorKind kind)
  {
    this.kind = kind;
  }

  public float Value
  {
    get
    {
      return this.value;
    }
    set
    {
      this.value = value;
    }
  }
}
