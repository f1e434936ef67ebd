/*
 * Describes test settings on top of the Test member from ITestViewModel: a test mode, a thread
 * count and an instruction set. Each is offered as a string-to-string dictionary of choices with
 * its own label and tool tip. The selected values are plain settable strings, so nothing in the
 * type ties them to the dictionaries' keys or values.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface ICpuLandaraViewModel : ITestViewModel, INotifyPropertyChanged
{
    IDictionary<string, string> TestModeList { get; }

    string SelectedTestMode { get; set; }

    string ThreadCount { get; set; }

    IDictionary<string, string> ThreadCountList { get; }

    string TestModeLabel { get; }

    string ThreadCountLabel { get; }

    string TestModeToolTip { get; }

    string ThreadCountToolTip { get; }

    string InstructionSetLabel { get; }

    string InstructionSetToolTip { get; }

    string SelectedInstructionSet { get; set; }

    IDictionary<string, string> InstructionSetList { get; }
}
