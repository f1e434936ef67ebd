/*
 * Describes GPU 3D test settings on top of the Test member from ITestViewModel: resolution,
 * fullscreen, error detection, shader complexity, graphics card, forced memory use and an FPS
 * limit, with labels and tool tips for several of them.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface IGpu3DViewModel : ITestViewModel, INotifyPropertyChanged
{
    string ErrorDetectionLabel { get; }

    string ShaderComplexityLabel { get; }

    string GraphicCardLabel { get; }

    string ResolutionLabel { get; }

    string FpsLimitLabel { get; }

    bool IsFullScreen { get; set; }

    bool IsErrorDetection { get; set; }

    List<string> ResolutionList { get; }

    string SelectedResolution { get; set; }

    /// <summary>
    /// ResX and ResY are settable beside SelectedResolution, so a resolution can be given either as
    /// a list string or as two integers.
    /// </summary>
    int ResX { get; set; }

    int ResY { get; set; }

    List<string> ShaderComplexityList { get; }

    string SelectedShaderComplexity { get; set; }

    List<string> GraphicCardList { get; set; }

    /// <summary>
    /// The card is chosen by an int id while GraphicCardList is itself settable, so the list can be
    /// replaced after a selection exists.
    /// </summary>
    int SelectedGraphicCardId { get; set; }

    bool IsMemoryUsageForced { get; set; }

    /// <summary>
    /// Nullable, so having no amount is a distinct state from an amount of zero.
    /// </summary>
    int? MemoryToUse { get; set; }

    string FpsLimit { get; set; }

    string ErrorDetectionToolTip { get; }

    string ShaderComplexityToolTip { get; }

    string FullscreenToolTip { get; }
}
