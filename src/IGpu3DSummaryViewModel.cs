/*
 * Exposes read-only resolution, fullscreen, error detection and shader complexity strings, plus a
 * Material Design icon kind for the fullscreen state.
 */
using System.ComponentModel;
using MaterialDesignThemes.Wpf;

public interface IGpu3DSummaryViewModel : INotifyPropertyChanged
{
    string Resolution { get; }

    PackIconKind FullscreenIcon { get; }

    string Fullscreen { get; }

    string ErrorDetection { get; }

    string ShaderComplexity { get; }
}
