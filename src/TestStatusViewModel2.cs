/*
 * Turns a test runner's error count and a schedule configuration's accumulated test time into
 * localized display strings, and relays change notifications from those three sources to bound
 * views. The constructor stores the runner, the configuration and the localizer, then subscribes
 * to each one's PropertyChanged event. Each handler re-raises a notification of its own: a
 * TotalTestTime change refreshes ElapsedTime, one runner property refreshes Errors, and any
 * localizer change refreshes every property. No handler is ever unsubscribed in this class.
 */
using System.ComponentModel;

/// <summary>
/// ViewModel qui affiche les statistiques au sujet de l'utilisateur
/// </summary>
public sealed class TestStatusViewModel2 : ITimedSummaryViewModel, INotifyPropertyChanged {
    /// <summary>
    /// Cree un nouveau ViewModel
    /// </summary>
    public TestStatusViewModel2(ITestRunner runner, ScheduleConfig config, ILocalizer loc) {
        testRunner = runner;
        scheduleConfig = config;
        localizer = loc;
        testRunner.PropertyChanged += OnTestRunnerPropertyChanged;
        scheduleConfig.PropertyChanged += OnScheduleConfigPropertyChanged;
        localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    /// <summary>
    /// Temps de test effectue par l'utilisateur
    /// </summary>
    public string ElapsedTime {
        get {
            // Whole days are folded into the hour count so durations past a day are not lost: 1
            // day, 3 h, 5 min gives 27h5m. Minutes are not zero-padded, so 2 h 5 min shows as
            // 2h5m.
            int hours = scheduleConfig.TotalTestTime.Days * 24 + scheduleConfig.TotalTestTime.Hours;
            return hours + "h" + scheduleConfig.TotalTestTime.Minutes + "m";
        }
    }

    /// <summary>
    /// Nombre d'erreur enregistre
    /// </summary>
    public string Errors {
        get {
            return testRunner.Errors.ToString() + " " + localizer["Stats_Errors"];
        }
    }

    /// <summary>
    /// Indication pour le temps de teste 
    /// </summary>
    public string TimedLabel {
        get {
            return localizer["Stats_Time"];
        }
    }

    private void OnScheduleConfigPropertyChanged(object sender, PropertyChangedEventArgs e) {
        if(e.PropertyName == "TotalTestTime") {
            RaisePropertyChanged("ElapsedTime");
        }
    }

    private void OnTestRunnerPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // Errors is re-announced only when the runner reports the property whose name comes from
        // StringTable; every other runner change is ignored.
        if(e.PropertyName == StringTable.baa(1344278055U)) {
            RaisePropertyChanged("Errors");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName) {
        if(PropertyChanged != null) {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // An empty property name tells bindings that all properties changed, so every localized
        // label and suffix is read again after a language switch.
        RaisePropertyChanged(string.Empty);
    }
    private readonly ITestRunner testRunner;
    private readonly ScheduleConfig scheduleConfig;
    private readonly ILocalizer localizer;
}
