/*
 * Exposes a title, three text strings and an ICommand named OpenBrowserCommand for a link card.
 */
using System.ComponentModel;
using System.Windows.Input;

public interface ILinkCardViewModel : INotifyPropertyChanged
{
    string Title { get; }

    string Text1 { get; }

    string Text2 { get; }

    ICommand OpenBrowserCommand { get; }

    string Text3 { get; }
}
