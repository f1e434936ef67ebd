/*
 * Describes power supply test settings on top of the Test member from ITestViewModel: a resolution
 * given as a list string or as ResX and ResY, a fullscreen flag, and a graphics card chosen by int
 * id from a settable list. Labels and tool tips accompany several of these, including an
 * instruction-set label and tool tip.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface IPowerSupplyViewModel : ITestViewModel, INotifyPropertyChanged
{
    string GraphicCardLabel { get; }

    string ResolutionLabel { get; }

    List<string> ResolutionList { get; }

    string SelectedResolution { get; set; }

    int ResX { get; set; }

    int ResY { get; set; }

    bool IsFullScreen { get; set; }

    List<string> GraphicCardList { get; set; }

    int SelectedGraphicCardId { get; set; }

    string FullscreenToolTip { get; }

    string InstructionSetLabel { get; }

    string InstructionSetToolTip { get; }
}
