/*
 * Turns a test runner's error count and state into text and three visibility flags for an error
 * card. Runner changes copy the count into Errors, whose setter raises an empty name so every
 * binding re-reads. Translation changes refresh everything the same way. At most one of the three
 * panels is visible, and a crash shows only the crashed one.
 */
using System.ComponentModel;
using App.Charts;
using Visibility = System.Windows.Visibility;

public sealed class DisplayFormatter : IErrorStatus, INotifyPropertyChanged
{
    private readonly ITestRunner m_testRunner;
    private readonly ILocalizer m_translationService;
    private int m_errorsDetected;

    public DisplayFormatter(ITestRunner testRunner,
        ILocalizer translationService)
    {
        m_testRunner = testRunner;
        m_translationService = translationService;

        m_testRunner.PropertyChanged += OnTestRunnerChanged;
        m_translationService.PropertyChanged += OnTranslationChanged;
    }

    // Labels
    public string CardTitle => m_translationService[LanguageKeys.ERRORS];
    public string NoErrorsLabel => m_translationService[LanguageKeys.NO_ERRORS_FOUND];
    public string CrashedLabel => m_translationService[LanguageKeys.DISK_TEST_FILE_NOT_CREATED];

    public int Errors
    {
        get => m_errorsDetected;
        set
        {
            m_errorsDetected = value;
            // An empty name makes WPF re-read every property, including ErrorsStr and the
            // visibility flags that depend on the count.
            RaisePropertyChanged(string.Empty); // UpdateAll
        }
    }

    /// <summary>
    /// For example, 3 errors gives "3 " followed by the translated text of the same key that
    /// CardTitle uses.
    /// </summary>
    public string ErrorsStr =>
        $"{m_errorsDetected} {m_translationService[LanguageKeys.ERRORS]}";

    public Visibility IsNoErrorVisible
    {
        get
        {
            // A negative count hides this panel because it is nonzero, and it hides the error
            // panel too because it is not above zero.
            if (m_testRunner.State == TestState.Crashed || m_errorsDetected != 0)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsErrorVisible
    {
        get
        {
            if (m_testRunner.State == TestState.Crashed || m_errorsDetected <= 0)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsCrashedVisible
    {
        get
        {
            if (m_testRunner.State == TestState.Crashed)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }
    }

    private void OnTestRunnerChanged(object sender, PropertyChangedEventArgs e)
    {
        // Also matching the empty name means a whole-object notification from the runner re-reads
        // the count as well.
        if (e.PropertyName == StringTable.baa(1344278055U) || e.PropertyName == string.Empty)
        {
            Errors = m_testRunner.Errors;
        }

        // This second match refreshes all bindings without copying the count.
        if (e.PropertyName == StringTable.baa(1344278059U))
        {
            RaisePropertyChanged(string.Empty); // UpdateAll
        }
    }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnTranslationChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty); // UpdateAll
    }

    #endregion
}
