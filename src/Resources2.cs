using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
internal sealed class Resources2
{
    private static ResourceManager _resourceManager;
    private static CultureInfo _resourceCulture;

    internal Resources2()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (_resourceManager == null)
        {
            _resourceManager = new ResourceManager("Resources2", typeof(Resources2).Assembly);
        }
        return _resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return _resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture)
    {
        _resourceCulture = culture;
    }

    internal static byte[] GetBinaryResource01()
    {
        return (byte[])GetResourceManager().GetObject("Resource01", _resourceCulture);
    }

    internal static byte[] GetBinaryResource02()
    {
        return (byte[])GetResourceManager().GetObject("Resource02", _resourceCulture);
    }

    internal static byte[] GetBinaryResource03()
    {
        return (byte[])GetResourceManager().GetObject("Resource03", _resourceCulture);
    }

    internal static byte[] GetBinaryResource04()
    {
        return (byte[])GetResourceManager().GetObject("en", _resourceCulture);
    }

    internal static byte[] GetBinaryResource05()
    {
        return (byte[])GetResourceManager().GetObject("Resource05", _resourceCulture);
    }

    internal static byte[] GetBinaryResource06()
    {
        return (byte[])GetResourceManager().GetObject("Resource06", _resourceCulture);
    }

    internal static byte[] GetBinaryResource07()
    {
        return (byte[])GetResourceManager().GetObject("Resource07", _resourceCulture);
    }

    internal static byte[] GetBinaryResource08()
    {
        return (byte[])GetResourceManager().GetObject("Resource08", _resourceCulture);
    }

    internal static byte[] GetBinaryResource09()
    {
        return (byte[])GetResourceManager().GetObject("Resource09", _resourceCulture);
    }

    internal static byte[] GetBinaryResource10()
    {
        return (byte[])GetResourceManager().GetObject("Resource10", _resourceCulture);
    }

    internal static byte[] GetBinaryResource11()
    {
        return (byte[])GetResourceManager().GetObject("Resource11", _resourceCulture);
    }

    internal static byte[] GetBinaryResource12()
    {
        return (byte[])GetResourceManager().GetObject("Resource12", _resourceCulture);
    }

    internal static byte[] GetBinaryResource13()
    {
        return (byte[])GetResourceManager().GetObject("Resource13", _resourceCulture);
    }

    internal static byte[] GetBinaryResource14()
    {
        return (byte[])GetResourceManager().GetObject("Resource14", _resourceCulture);
    }

    internal static byte[] GetBinaryResource15()
    {
        return (byte[])GetResourceManager().GetObject("Resource15", _resourceCulture);
    }

    internal static byte[] GetBinaryResource16()
    {
        return (byte[])GetResourceManager().GetObject("Resource16", _resourceCulture);
    }

    internal static byte[] GetBinaryResource17()
    {
        return (byte[])GetResourceManager().GetObject("Resource17", _resourceCulture);
    }

    internal static byte[] GetBinaryResource18()
    {
        return (byte[])GetResourceManager().GetObject("Resource18", _resourceCulture);
    }

    internal static byte[] GetBinaryResource19()
    {
        return (byte[])GetResourceManager().GetObject("Resource19", _resourceCulture);
    }

    internal static byte[] GetBinaryResource20()
    {
        return (byte[])GetResourceManager().GetObject("Resource20", _resourceCulture);
    }
}
