/*
 * Describes test settings on top of the Test member from ITestViewModel: a version picked from a
 * string list, a logical-core flag and a memory amount, each with a label and tool tip. MemoryMb
 * is typed as a string, not a number.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface ICpuLinpackViewModel : ITestViewModel, INotifyPropertyChanged
{
    List<string> VersionList { get; }

    string VersionLabel { get; }

    string UseLogicalCoresLabel { get; }

    string MemoryMbLabel { get; }

    string SelectedVersion { get; set; }

    bool UseLogicalCores { get; set; }

    string MemoryMb { get; set; }

    string VersionToolTip { get; }

    string UseLogicalCoresToolTip { get; }

    string MemoryToolTip { get; }
}
