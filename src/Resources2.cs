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
            var manager = new ResourceManager("Resources2", typeof(Resources2).Assembly);
            _resourceManager = manager;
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
        var obj = GetResourceManager().GetObject("Resource01", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource02()
    {
        var obj = GetResourceManager().GetObject("Resource02", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource03()
    {
        var obj = GetResourceManager().GetObject("Resource03", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource04()
    {
        var obj = GetResourceManager().GetObject("en", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource05()
    {
        var obj = GetResourceManager().GetObject("Resource05", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource06()
    {
        var obj = GetResourceManager().GetObject("Resource06", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource07()
    {
        var obj = GetResourceManager().GetObject("Resource07", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource08()
    {
        var obj = GetResourceManager().GetObject("Resource08", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource09()
    {
        var obj = GetResourceManager().GetObject("Resource09", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource10()
    {
        var obj = GetResourceManager().GetObject("Resource10", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource11()
    {
        var obj = GetResourceManager().GetObject("Resource11", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource12()
    {
        var obj = GetResourceManager().GetObject("Resource12", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource13()
    {
        var obj = GetResourceManager().GetObject("Resource13", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource14()
    {
        var obj = GetResourceManager().GetObject("Resource14", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource15()
    {
        var obj = GetResourceManager().GetObject("Resource15", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource16()
    {
        var obj = GetResourceManager().GetObject("Resource16", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource17()
    {
        var obj = GetResourceManager().GetObject("Resource17", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource18()
    {
        var obj = GetResourceManager().GetObject("Resource18", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource19()
    {
        var obj = GetResourceManager().GetObject("Resource19", _resourceCulture);
        return (byte[])obj;
    }

    internal static byte[] GetBinaryResource20()
    {
        var obj = GetResourceManager().GetObject("Resource20", _resourceCulture);
        return (byte[])obj;
    }
}
