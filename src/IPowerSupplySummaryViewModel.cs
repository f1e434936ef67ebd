/*
 * Exposes read-only resolution, fullscreen and instruction set strings, plus a Material Design
 * icon kind for the fullscreen state.
 */
using System.ComponentModel;
using MaterialDesignThemes.Wpf;

public interface IPowerSupplySummaryViewModel : INotifyPropertyChanged
{
    string Resolution { get; }

    PackIconKind FullscreenIcon { get; }

    string Fullscreen { get; }

    string InstructionSet { get; }
}
