/*
 * Wraps a DXGI adapter and exposes a tidied display name, memory sizes in megabytes and the list
 * of resolutions its first output supports. The constructor does all the work once: it cleans the
 * description text, then fills the resolution list from the output's display modes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SharpDX.DXGI;

public sealed class GpuAdapterInfo : AdapterBase
{
    private readonly Adapter _adapter;
    private readonly string _gpuName;
    private List<string> _availableMonitorResolutions;

    private GpuAdapterInfo()
    {
    }

    [MethodTrace]
    public GpuAdapterInfo(Adapter adapter)
    {
        _adapter = adapter;
        // Removes "(R)" and "(TM)" in any letter case, so "Vendor(R) Model(TM) 9" becomes "Vendor
        // Model 9". The literal phrase replacement that follows is case-sensitive, and Trim
        // removes spaces left at the ends.
        _gpuName = Regex.Replace(adapter.Description.Description, @"\(R\)", "", RegexOptions.IgnoreCase);
        _gpuName = Regex.Replace(_gpuName, @"\(TM\)", "", RegexOptions.IgnoreCase);
        _gpuName = Regex.Replace(_gpuName, @"NVIDIA GeForce GTX Series ", "NVIDIA GTX");
        _gpuName = _gpuName.Trim();
        // The list must exist before the loop below adds to it.
        SetResolutions(new List<string>());
        if (adapter.Outputs.Length > 0)
        {
            // Only the first output is queried. Modes that share a size but differ in refresh rate
            // or scaling produce the same text and are kept once, so 1920x1080 at two rates gives
            // one entry.
            var modeDescriptions = _adapter.Outputs[0].GetDisplayModeList(Format.R8G8B8A8_UNorm,
                DisplayModeEnumerationFlags.Interlaced);
            foreach (var mode in modeDescriptions)
            {
                var resVar = $"{mode.Width}x{mode.Height}";
                if (!AvailableMonitorResolutions.Contains(resVar)) AvailableMonitorResolutions.Add(resVar);
            }
        }
        else
        {
            // With no outputs, the list holds just 800x600.
            AvailableMonitorResolutions.Add("800x600");
        }
    }

    /// <summary>
    ///     Name of the GPU
    /// </summary>
    public string GpuName
    {
        get { return _gpuName; }
    }

    /// <summary>
    ///     Total Video Memory (VRAM)
    /// </summary>
    public int DedicatedVideoMemoryMb
    {
        // Converts bytes to megabytes by dividing by 1048576 (2^20) and truncating, so 8589934592
        // bytes gives 8192.
        get { return (int)(_adapter.Description.DedicatedVideoMemory / 1048576); }
    }

    /// <summary>
    ///     Dedicated System Memory
    /// </summary>
    public int DedicatedSystemMemoryMb
    {
        get { return (int)(_adapter.Description.DedicatedSystemMemory / 1048576); }
    }

    /// <summary>
    ///     Total Shared Memory
    /// </summary>
    public int SharedSystemMemoryMb
    {
        get { return (int)(_adapter.Description.SharedSystemMemory / 1048576); }
    }

    public List<string> AvailableMonitorResolutions
    {
        get => _availableMonitorResolutions;
    }

    public void SetResolutions(List<string> resolutions)
    {
        _availableMonitorResolutions = resolutions;
    }
}
