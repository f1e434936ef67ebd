/*
 * Describes a waiting view: label strings, remaining seconds as a double beside an int maximum, a
 * color and a matching brush, settable done and animated flags with two visibilities, an
 * open-browser command and a ResetWaiting call.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

public interface IWaitingViewModel : INotifyPropertyChanged
{
    string TitleLabel { get; }

    string SupportLabel { get; }

    string OnlyLabel { get; }

    double RemainingSeconds { get; set; }

    int MaxElapsedSeconds { get; set; }

    Color CurrentColor { get; }

    SolidColorBrush CurrentColorBrush { get; }

    bool IsWaitingDone { get; set; }

    bool IsWaitingAnimated { get; set; }

    ICommand OpenBrowserCommand { get; }

    Visibility IsDoneWaitingVisible { get; }

    Visibility IsWaitingVisible { get; }

    void ResetWaiting();
}
