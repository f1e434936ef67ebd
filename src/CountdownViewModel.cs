/*
 * Runs a waiting countdown for a WPF view. ResetWaiting starts a DispatcherTimer that lowers
 * RemainingSeconds by one each second, starting from MaxElapsedSeconds. At zero the timer stops,
 * the color changes from red to green and IsWaitingDone is set, which swaps the two Visibility
 * properties. Labels are looked up in the localizer by key, and any change in the localizer raises
 * a notification for all properties so the labels refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

public sealed partial class CountdownViewModel : IWaitingViewModel, INotifyPropertyChanged
{
  /// <summary>
  /// Both Visibility properties read this flag.
  /// </summary>
  private bool isWaitingDone;
  /// <summary>
  /// The current timer; ResetWaiting replaces it on every call.
  /// </summary>
  private DispatcherTimer timer;
  private double remainingSeconds;
  private int maxElapsedSeconds;
  private Color currentColor;
  private SolidColorBrush currentColorBrush;
  private bool isWaitingAnimated;
  private ILocalizer localizer;
  private ICommand openBrowserCommand;
  private PropertyChangedEventHandler propertyChanged;

  public string TitleLabel
  {
    get
    {
      return localizer[StringTable.GetString(1344281473)];
    }
  }

  public string SupportLabel
  {
    get
    {
      return this.localizer[StringTable.GetString(1344281492)];
    }
  }

  public string OnlyLabel
  {
    get
    {
      return this.localizer[StringTable.GetString(1344280700)];
    }
  }

  public double RemainingSeconds
  {
    get
    {
      return this.remainingSeconds;
    }
    set
    {
      this.remainingSeconds = value;
      RaisePropertyChanged(StringTable.GetString(1344280652));
    }
  }

  public int MaxElapsedSeconds
  {
    get
    {
      return this.maxElapsedSeconds;
    }
    set
    {
      this.maxElapsedSeconds = value;
      RaisePropertyChanged(StringTable.GetString(1344280661));
    }
  }

  public Color CurrentColor
  {
    get
    {
      return this.currentColor;
    }
    private set
    {
      this.currentColor = value;
      // A new brush is built on each change so CurrentColorBrush follows CurrentColor; two
      // notifications cover the two properties.
      this.currentColorBrush = new SolidColorBrush(this.currentColor);
      RaisePropertyChanged(StringTable.GetString(1344280637));
      RaisePropertyChanged(StringTable.GetString(1344280590));
    }
  }

  public SolidColorBrush CurrentColorBrush
  {
    get
    {
      return this.currentColorBrush;
    }
  }

  public bool IsWaitingDone
  {
    get
    {
      return this.isWaitingDone;
    }
    set
    {
      // Raises three notifications because several properties read this flag, among them both
      // Visibility properties.
      this.isWaitingDone = value;
      RaisePropertyChanged(StringTable.GetString(1344280598));
      RaisePropertyChanged(StringTable.GetString(1344280826));
      RaisePropertyChanged(StringTable.GetString(1344280775));
    }
  }

  public bool IsWaitingAnimated
  {
    get
    {
      return this.isWaitingAnimated;
    }
    set
    {
      this.isWaitingAnimated = value;
      this.RaisePropertyChanged(StringTable.GetString(1344280748));
    }
  }

  public ICommand OpenBrowserCommand
  {
    get
    {
      return this.openBrowserCommand;
    }
    private set
    {
      this.openBrowserCommand = value;
    }
  }

  public Visibility IsDoneWaitingVisible
  {
    get
    {
      if (!this.isWaitingDone)
        return Visibility.Collapsed;
      return Visibility.Visible;
    }
  }

  public Visibility IsWaitingVisible
  {
    get
    {
      if (!this.isWaitingDone)
        return Visibility.Visible;
      return Visibility.Collapsed;
    }
  }

  [MethodTrace]
  public CountdownViewModel(ILocalizer localizer)
  {
    this.localizer = localizer;
    // Default countdown length of 10 seconds, used by ResetWaiting.
    this.MaxElapsedSeconds = 10;
    // The browser action is cached in a static field and shared by every instance.
    this.OpenBrowserCommand = new RelayCommand(CountdownViewModel.OpenBrowserHandler.OpenBrowserAction ?? (CountdownViewModel.OpenBrowserHandler.OpenBrowserAction = CountdownViewModel.OpenBrowserHandler.Instance.OpenBrowser));
    this.IsWaitingAnimated = false;
    // This subscription keeps the labels current after the localizer changes.
    this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
  }

  /// <summary>
  /// Starts from MaxElapsedSeconds in red, with one tick per second. Each call stops the previous
  /// timer and creates a new one.
  /// </summary>
  public void ResetWaiting()
  {
    this.RemainingSeconds = this.MaxElapsedSeconds;
    this.IsWaitingDone = false;
    this.CurrentColor = Colors.Red;
    // Disabling the old timer stops it from ticking alongside the new one, which would make the
    // count drop by two each second.
    if (this.timer != null)
      this.timer.IsEnabled = false;
    this.timer = new DispatcherTimer()
    {
      Interval = TimeSpan.FromMilliseconds(1000.0)
    };
    this.timer.Tick += this.OnTimerTick;
    this.timer.IsEnabled = true;
    this.IsWaitingAnimated = true;
  }

  /// <summary>
  /// With MaxElapsedSeconds at 10, the tenth tick brings RemainingSeconds to 0, which is not above
  /// zero, so the timer stops and the done state is shown.
  /// </summary>
  private void OnTimerTick(object sender, EventArgs e)
  {
    this.RemainingSeconds -= 1.0;
    if (this.RemainingSeconds > 0.0)
      return;
    this.CurrentColor = Color.FromRgb(100, 221, 23);
    this.timer.IsEnabled = false;
    this.IsWaitingAnimated = false;
    this.IsWaitingDone = true;
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    // Adds the handler with a compare-and-swap loop and retries when another thread changed the
    // list in between.
    add
    {
      PropertyChangedEventHandler changedEventHandler1 = this.propertyChanged;
      PropertyChangedEventHandler changedEventHandler2;
      do
      {
        changedEventHandler2 = changedEventHandler1;
        PropertyChangedEventHandler changedEventHandler3 = (PropertyChangedEventHandler) Delegate.Combine(changedEventHandler2, value);
        changedEventHandler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, changedEventHandler3, changedEventHandler2);
      }
      while (changedEventHandler1 != changedEventHandler2);
    }
    remove
    {
      PropertyChangedEventHandler changedEventHandler1 = this.propertyChanged;
      PropertyChangedEventHandler changedEventHandler2;
      do
      {
        changedEventHandler2 = changedEventHandler1;
        PropertyChangedEventHandler changedEventHandler3 = (PropertyChangedEventHandler) Delegate.Remove(changedEventHandler2, value);
        changedEventHandler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, changedEventHandler3, changedEventHandler2);
      }
      while (changedEventHandler1 != changedEventHandler2);
    }
  }

  protected void RaisePropertyChanged(string propertyName)
  {
    // Takes a local copy so the list cannot become null between the check and the call.
    PropertyChangedEventHandler handler = this.propertyChanged;
    if (handler == null)
      return;
    handler(this, new PropertyChangedEventArgs(propertyName));
  }

  private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // An empty property name tells WPF bindings that any property may have changed.
    this.RaisePropertyChanged(string.Empty);
  }

  [Serializable]
  private sealed partial class OpenBrowserHandler
  {
    /// <summary>
    /// Cached command delegate, set by the first constructor call and reused afterwards.
    /// </summary>
    public static Action<object> OpenBrowserAction;
    public static readonly CountdownViewModel.OpenBrowserHandler Instance = new CountdownViewModel.OpenBrowserHandler();

    public OpenBrowserHandler()
    {
    }

    /// <summary>
    /// Opens the link that the view passes as the command parameter in the default browser; with
    /// no link there is nothing to open.
    /// </summary>
    internal void OpenBrowser(object link)
    {
      if (link is string address)
        System.Diagnostics.Process.Start(address);
    }
  }
}
