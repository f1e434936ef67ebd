using System;

/// <summary>
/// Flags of the Win32 SetThreadExecutionState call.
/// </summary>
[Flags]
internal enum ThreadExecutionState : uint
{
    SystemRequired = 0x00000001,
    DisplayRequired = 0x00000002,
    Continuous = 0x80000000
}
