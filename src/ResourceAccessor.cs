using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ResourceAccessor
{
  private static ResourceManager resourceManager;
  private static CultureInfo resourceCulture;

  internal ResourceAccessor()
  {
  }

  internal static ResourceManager ResourceManager
  {
    get
    {
      if (resourceManager == null)
      {
        resourceManager = new ResourceManager(StringTable.Get(1344278429), typeof (ResourceAccessor).Assembly);
      }
      return resourceManager;
    }
  }

  internal static CultureInfo Culture
  {
    get => resourceCulture;
    set => resourceCulture = value;
  }

  internal static byte[] CpuTestArchive
  {
    get
    {
      return (byte[]) ResourceManager.GetObject(StringTable.Get(1344274856), resourceCulture);
    }
  }

  internal static byte[] GpuTestArchive
  {
    get
    {
      return (byte[]) ResourceManager.GetObject(StringTable.Get(1344278422), resourceCulture);
    }
  }

  internal static byte[] LinpackAmd64Archive
  {
    get
    {
      return (byte[]) ResourceManager.GetObject(StringTable.Get(1344277606), resourceCulture);
    }
  }

  internal static byte[] LinpackV2012Archive
  {
    get
    {
      return (byte[]) ResourceManager.GetObject(StringTable.Get(1344277580), resourceCulture);
    }
  }

  internal static byte[] LinpackV2019Archive
  {
    get
    {
      return (byte[]) ResourceManager.GetObject(StringTable.Get(1344277586), resourceCulture);
    }
  }
}
