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
        ResourceManager manager = new ResourceManager(StringTable.Get(1344278429), typeof (ResourceAccessor).Assembly);
        resourceManager = manager;
      }
      return resourceManager;
    }
  }

  internal static CultureInfo Culture
  {
    get => resourceCulture;
    set => resourceCulture = value;
  }

  internal static byte[] BinaryResource1
  {
    get
    {
      object resource = ResourceManager.GetObject(StringTable.Get(1344274856), resourceCulture);
      return (byte[]) resource;
    }
  }

  internal static byte[] BinaryResource2
  {
    get
    {
      object resource = ResourceManager.GetObject(StringTable.Get(1344278422), resourceCulture);
      return (byte[]) resource;
    }
  }

  internal static byte[] BinaryResource3
  {
    get
    {
      object resource = ResourceManager.GetObject(StringTable.Get(1344277606), resourceCulture);
      return (byte[]) resource;
    }
  }

  internal static byte[] BinaryResource4
  {
    get
    {
      object resource = ResourceManager.GetObject(StringTable.Get(1344277580), resourceCulture);
      return (byte[]) resource;
    }
  }

  internal static byte[] BinaryResource5
  {
    get
    {
      object resource = ResourceManager.GetObject(StringTable.Get(1344277586), resourceCulture);
      return (byte[]) resource;
    }
  }
}
