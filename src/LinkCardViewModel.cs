using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;

/// <summary>
/// The notice shown before the program closes on a domain machine without a licence: three lines
/// and a link to follow.
/// </summary>
public sealed class LinkCardViewModel : ILinkCardViewModel
{
    private readonly ILocalizer localizer;

    public LinkCardViewModel(ILocalizer localizer)
    {
        this.localizer = localizer;
        this.localizer.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        // The link is the one that the view passes as the command parameter.
        OpenBrowserCommand = new RelayCommand(link => Process.Start((string)link), link => link is string);
    }

    public string Title => localizer[nameof(Title)];

    public string Text1 => localizer[nameof(Text1)];

    public string Text2 => localizer[nameof(Text2)];

    public string Text3 => localizer[nameof(Text3)];

    public ICommand OpenBrowserCommand { get; }

    public event PropertyChangedEventHandler PropertyChanged;
}
