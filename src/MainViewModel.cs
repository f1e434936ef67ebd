/*
 * Backs the main window: it holds the card view models passed to the constructor, restores and
 * saves window placement through the settings store, and wires commands that start a test, stop
 * it, save or drop its report, take a screenshot and open dialogs. Starting a test goes through
 * StartTestAsync, which may first await a waiting dialog, and then through PerformTest, which
 * hands the selected test to the runner, starts it and moves the transitioner forward. A shared
 * flag, _closeSmallDialogOnProgress, blocks repeated start and don't-save clicks for
 * SmallDialogCloseDelay after each transition. Change events from the runner, the action handler
 * and the string source become PropertyChanged notifications for the bound view.
 */
using App.Charts;
using MaterialDesignThemes.Wpf.Transitions;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MaterialDesignThemes.Wpf;

/// <summary>
/// Derives from DependencyObject but raises its own PropertyChanged event; every notifying property
/// goes through RaisePropertyChanged.
/// </summary>
public sealed class MainViewModel : DependencyObject, IMainWindowViewModel, INotifyPropertyChanged
{
	[DllImport("kernel32", SetLastError = true)]
	private static extern IntPtr LoadLibrary(string dll);
	/// <summary>
	/// How long _closeSmallDialogOnProgress stays true after a transition; start and don't-save
	/// clicks inside this window are ignored.
	/// </summary>
	private readonly TimeSpan SmallDialogCloseDelay = TimeSpan.FromMilliseconds(500.0);
	private readonly ApplicationState _applicationContext;
	private readonly SettingsStore2 _settings;
	private readonly ILocalizer _strings;
	private readonly ITestRunner m_TestServiceProvider;
	private string m_title;
	private bool m_isMaximized;
	private bool m_IsMonitoringExpanded;
	/// <summary>
	/// Click guard shared by StartTestAsync and DontSaveReportCommand; it is set before a
	/// transition and cleared by a delayed continuation.
	/// </summary>
	private bool _closeSmallDialogOnProgress;
	private int m_top;
	private int m_left;
	private int m_width;
	private int m_height;
	private SystemInfoModel m_sysInfo;
	private ITestScheduleViewModel m_testScheduleUserControlViewModel;
	private ITestSelectionViewModel m_testAggregatorUserControlViewModel;
	private ISysInfoViewModel m_sysInfoUserControlViewModel;
	private CardViewModelBase m_usageAggregatorUserControlViewModel;
	private ITestProgressViewModel m_testProgressUserControlViewModel;
	private ITestSummaryViewModel m_testSummaryUserControlViewModel;
	private IErrorStatus m_testStatusUserControlViewModel;
	private ITestReportViewModel m_testReportUserControlViewModel;
	private IWaitingViewModel m_waitingUserControlViewModel;
	private ISettingsViewModel m_settingsUserControlViewModel;
	private IAboutTexts m_aboutUserControlViewModel;
	private AboutViewModelBase m_versionUpdateUserControlViewModel;
	private IReportFileStore m_testReportProvider;
	private ICommand m_startTestCommand;
	private ICommand m_cancelTestCommand;
	private ICommand m_dontSaveReportCommand;
	private ICommand m_saveReportCommand;
	private ICommand m_openSettingsCommand;
	private ICommand m_screenShotCommand;
	private ICommand m_aboutCommand;
	private ICommand m_testCommand;
	private readonly AutoStartService m_externalActionHandler;
	private bool m_IsLoading;
	/// <summary>
	/// Each placement value read from settings goes through its property setter, which writes it
	/// straight back, so a clamped height is stored at once. The settings entries must exist and
	/// hold boxed values of the cast types, or the unboxing casts throw.
	/// </summary>
	public MainViewModel(ITestSelectionViewModel testAggregatorUserControlViewModel, ITestScheduleViewModel testScheduleUserControlViewModel, ISysInfoViewModel sysInfoUserControlViewModel, CardViewModelBase usageAggregatorUserControlViewModel, ITestProgressViewModel testProgressUserControlViewModel, IErrorStatus testStatusUserControlViewModel, ITestRunner testRunner, ITestSummaryViewModel testSummaryUserControlViewModel, SettingsStore2 settings, IReportFileStore testReportProvider, ITestReportViewModel testReportUserControlViewModel, IWaitingViewModel waitingUserControlViewModel, AutoStartService externalActionHandler, ISettingsViewModel settingsUserControlViewModel, ILocalizer strings, IAboutTexts aboutUserControlViewModel, AboutViewModelBase versionUpdateUserControlViewModel, ApplicationState applicationContext, SystemInfoModel sysInfo)
	{
		// IsLoading is true only while the constructor runs.
		this.IsLoading = true;
		// The title is the one by which a second start finds this window.
		Title = StringTable.Get(1344278400);
		SysInfo = sysInfo;
		TestAggregatorUserControlViewModel = testAggregatorUserControlViewModel;
		TestScheduleUserControlViewModel = testScheduleUserControlViewModel;
		UsageAggregatorUserControlViewModel = usageAggregatorUserControlViewModel;
		SysInfoUserControlViewModel = sysInfoUserControlViewModel;
		TestProgressUserControlViewModel = testProgressUserControlViewModel;
		m_TestServiceProvider = testRunner;
		// Subscribed so that the runner's changes can be turned into notifications for this view
		// model.
		m_TestServiceProvider.PropertyChanged += OnTestServicePropertyChanged;
		TestSummaryUserControlViewModel = testSummaryUserControlViewModel;
		TestStatusUserControlViewModel = testStatusUserControlViewModel;
		SettingsUserControlViewModel = settingsUserControlViewModel;
		_strings = strings;
		AboutUserControlViewModel = aboutUserControlViewModel;
		VersionUpdateUserControlViewModel = versionUpdateUserControlViewModel;
		_applicationContext = applicationContext;
		_settings = settings;
		TestReportProvider = testReportProvider;
		TestReportUserControlViewModel = testReportUserControlViewModel;
		WaitingUserControlViewModel = waitingUserControlViewModel;
		m_externalActionHandler = externalActionHandler;
		m_externalActionHandler.PropertyChanged += OnActionHandlerTriggered;
		IsMonitoringExpanded = (bool)_settings["IsMonitoringExpanded"];
		Top = (int)_settings["Location_Top"];
		Left = (int)_settings["Location_Left"];
		Width = (int)_settings["Location_Width"];
		Height = (int)_settings["Location_Height"];
		// Keeps a saved height within the current work area; for example, a stored 1200 on a work
		// area 1040 units high becomes 1040.
		if (Height > SystemParameters.WorkArea.Height)
		{
			Height = (int)SystemParameters.WorkArea.Height;
		}
		IsMaximized = (bool)_settings["Location_IsMaximized"];
		OpenSettingsCommand = new RelayCommand((x =>
		{
			OpenSettingsAsync();
		}));
		AboutCommand = new RelayCommand((x =>
		{
			OpenAboutAsync();
		}));
		StartTestCommand = new RelayCommand((x =>
		{
			StartTestAsync(x);
		}));
		CancelTestCommand = new RelayCommand((x =>
		{
			// Cancelling asks the runner to save its report and then refreshes the progress card;
			// the command parameter is not used.
			m_TestServiceProvider.SaveReport();
			TestProgressUserControlViewModel.Refresh();
		}));
		SaveReportCommand = new RelayCommand((x =>
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				Filter = StringTable.Get(1344280711),
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
			};
			// Each test kind picks a table string that goes after the timestamp; any kind not
			// listed uses the same string as PowerSupply.
			string testSuffix = string.Empty;
			switch (TestAggregatorUserControlViewModel.SelectedTestType)
			{
				case LoadTestKind.CpuLandara:
					testSuffix = StringTable.Get(1344274920);
					break;
				case LoadTestKind.CpuLinpack:
					testSuffix = StringTable.Get(1344300732);
					break;
				case LoadTestKind.Gpu3D:
					testSuffix = StringTable.Get(1344300687);
					break;
				case LoadTestKind.PowerSupply:
					testSuffix = StringTable.Get(1344300699);
					break;
				default:
					testSuffix = StringTable.Get(1344300699);
					break;
			}
			// The timestamp uses dots between the time parts because colons are not allowed in
			// Windows file names.
			saveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + testSuffix + StringTable.Get(1344280915);
			saveFileDialog.Title = StringTable.Get(1344300914);
			// ShowDialog returns a nullable bool, and only an explicit true, meaning the user
			// confirmed a name, renders the charts and then writes the report.
			if (saveFileDialog.ShowDialog() == true)
			{
				TestReportUserControlViewModel.RenderCharts();
				TestReportProvider.SaveReportFile(saveFileDialog.FileName);
			}
		}));
		DontSaveReportCommand = new RelayCommand((x =>
		{
			// A second click within SmallDialogCloseDelay of the last transition returns here
			// without moving the transitioner again.
			if (_closeSmallDialogOnProgress)
				return;
			_closeSmallDialogOnProgress = true;
			TestProgressUserControlViewModel.Refresh();
			Transitioner.MoveFirstCommand.Execute(null, null);
			// The continuation runs after 500 ms and clears the flag; its bool result is just the
			// assigned value.
			Task.Delay(SmallDialogCloseDelay).ContinueWith<bool>((t => _closeSmallDialogOnProgress = false));
		}));
		TestCommand = new RelayCommand((_ => { }));
		// The screenshot goes to the user's Documents folder, named after the assembly plus a
		// timestamp; if the declaring type is null, the name starts with an empty prefix.
		ScreenShotCommand = new RelayCommand(_ => SaveScreenshot(Application.Current.MainWindow, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), MethodBase.GetCurrentMethod().DeclaringType?.Assembly.GetName().Name + " ScreenShot " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + ".png")));
		// Any change in the string source refreshes every binding, so tooltips and labels follow a
		// language change.
		_strings.PropertyChanged += this.OnPropertyChanged;
		this.IsLoading = false;
	}
	public string Title
	{
		get =>
			this.m_title;

		set
		{
			this.m_title = value;
		}
	}
	public SystemInfoModel SysInfo
	{
		get
		{
			return this.m_sysInfo;
		}
		set
		{
			this.m_sysInfo = value;
		}
	}
	public ITestScheduleViewModel TestScheduleUserControlViewModel
	{
		get
		{
			return this.m_testScheduleUserControlViewModel;
		}
		set
		{
			this.m_testScheduleUserControlViewModel = value;
		}
	}
	public ITestSelectionViewModel TestAggregatorUserControlViewModel
	{
		get
		{
			return this.m_testAggregatorUserControlViewModel;
		}
		set
		{
			this.m_testAggregatorUserControlViewModel = value;
		}
	}
	public ISysInfoViewModel SysInfoUserControlViewModel
	{
		get
		{
			return this.m_sysInfoUserControlViewModel;
		}
		set
		{
			this.m_sysInfoUserControlViewModel = value;
		}
	}
	public CardViewModelBase UsageAggregatorUserControlViewModel
	{
		get
		{
			return this.m_usageAggregatorUserControlViewModel;
		}
		set
		{
			this.m_usageAggregatorUserControlViewModel = value;
		}
	}
	public ITestProgressViewModel TestProgressUserControlViewModel
	{
		get
		{
			return this.m_testProgressUserControlViewModel;
		}
		set
		{
			this.m_testProgressUserControlViewModel = value;
		}
	}
	public ITestSummaryViewModel TestSummaryUserControlViewModel
	{
		get
		{
			return this.m_testSummaryUserControlViewModel;
		}
		set
		{
			this.m_testSummaryUserControlViewModel = value;
		}
	}
	public IErrorStatus TestStatusUserControlViewModel
	{
		get
		{
			return this.m_testStatusUserControlViewModel;
		}
		set
		{
			this.m_testStatusUserControlViewModel = value;
		}
	}
	public ITestReportViewModel TestReportUserControlViewModel
	{
		get
		{
			return this.m_testReportUserControlViewModel;
		}
		set
		{
			this.m_testReportUserControlViewModel = value;
		}
	}
	public IWaitingViewModel WaitingUserControlViewModel
	{
		get
		{
			return this.m_waitingUserControlViewModel;
		}
		set
		{
			this.m_waitingUserControlViewModel = value;
		}
	}
	public ISettingsViewModel SettingsUserControlViewModel
	{
		get
		{
			return this.m_settingsUserControlViewModel;
		}
		set
		{
			this.m_settingsUserControlViewModel = value;
		}
	}
	public IAboutTexts AboutUserControlViewModel
	{
		get
		{
			return this.m_aboutUserControlViewModel;
		}
		set
		{
			this.m_aboutUserControlViewModel = value;
		}
	}
	public AboutViewModelBase VersionUpdateUserControlViewModel
	{
		get
		{
			return this.m_versionUpdateUserControlViewModel;
		}
		set
		{
			this.m_versionUpdateUserControlViewModel = value;
		}
	}
	public IReportFileStore TestReportProvider
	{
		get
		{
			return this.m_testReportProvider;
		}
		set
		{
			this.m_testReportProvider = value;
		}
	}
	/// <summary>
	/// Tooltip and label getters read the string source on every call; the empty-name notification
	/// from OnPropertyChanged makes the view read them again.
	/// </summary>
	public string ScreenshotToolTip
	{
		get
		{
			return this._strings["Tip_Screenshot"];
		}
	}
	public string SettingsToolTip
	{
		get
		{
			return this._strings["Tip_Settings"];
		}
	}
	public string MinimizeToolTip
	{
		get
		{
			return this._strings["Tip_Minimize"];
		}
	}
	public string MaximizeToolTip
	{
		get
		{
			return this._strings["Tip_Maximize"];
		}
	}
	public string RestoreToolTip
	{
		get
		{
			return this._strings["Tip_Restore"];
		}
	}
	public string CloseToolTip
	{
		get
		{
			return this._strings["Tip_Close"];
		}
	}
	public string AboutToolTip
	{
		get
		{
			return this._strings["Tip_About"];
		}
	}
	public string MonitoringLabel
	{
		get
		{
			return this._strings["Monitoring_Label"];
		}
	}
	public ICommand StartTestCommand
	{
		get
		{
			return this.m_startTestCommand;
		}
		private set
		{
			this.m_startTestCommand = value;
		}
	}
	public ICommand CancelTestCommand
	{
		get
		{
			return this.m_cancelTestCommand;
		}
		private set
		{
			this.m_cancelTestCommand = value;
		}
	}
	public ICommand DontSaveReportCommand
	{
		get
		{
			return this.m_dontSaveReportCommand;
		}
		private set
		{
			this.m_dontSaveReportCommand = value;
		}
	}
	public ICommand SaveReportCommand
	{
		get
		{
			return this.m_saveReportCommand;
		}
		private set
		{
			this.m_saveReportCommand = value;
		}
	}
	public ICommand OpenSettingsCommand
	{
		get
		{
			return this.m_openSettingsCommand;
		}
		private set
		{
			this.m_openSettingsCommand = value;
		}
	}
	public ICommand ScreenShotCommand
	{
		get
		{
			return this.m_screenShotCommand;
		}
		private set
		{
			this.m_screenShotCommand = value;
		}
	}
	public ICommand AboutCommand
	{
		get
		{
			return this.m_aboutCommand;
		}
		private set
		{
			this.m_aboutCommand = value;
		}
	}
	public ICommand TestCommand
	{
		get
		{
			return this.m_testCommand;
		}
		private set
		{
			this.m_testCommand = value;
		}
	}
	/// <summary>
	/// Visible exactly while the runner reports a test in progress; IsSaveOrGoBackVisible is its
	/// complement, so only one of the two button groups shows at a time.
	/// </summary>
	public Visibility IsStopTestVisible
	{
		get
		{
			if (!this.m_TestServiceProvider.IsTestInProgress)
			{
				return Visibility.Collapsed;
			}
			return Visibility.Visible;
		}
	}
	public Visibility IsSaveOrGoBackVisible
	{
		get
		{
			if (this.m_TestServiceProvider.IsTestInProgress)
			{
				return Visibility.Collapsed;
			}
			return Visibility.Visible;
		}
	}
	/// <summary>
	/// Visible only when the action handler reports that the trial has expired.
	/// </summary>
	public Visibility SaveReportVisibility
	{
		get
		{
			if (!this.m_externalActionHandler.IsTrialExpired())
			{
				return Visibility.Collapsed;
			}
			return Visibility.Visible;
		}
	}
	/// <summary>
	/// Setting the value saves the flag and notifies both button visibilities, which are derived
	/// from m_isMaximized and are always opposite.
	/// </summary>
	public bool IsMaximized
	{
		get
		{
			return this.m_isMaximized;
		}
		set
		{
			this.m_isMaximized = value;
			this._settings["Location_IsMaximized"] = value;
			this.RaisePropertyChanged("IsMaximized");
			this.RaisePropertyChanged("IsMaximizeButtonVisible");
			this.RaisePropertyChanged("IsRestoreButtonVisible");
		}
	}
	public Visibility IsMaximizeButtonVisible
	{
		get
		{
			if (!this.m_isMaximized)
			{
				return Visibility.Visible;
			}
			return Visibility.Collapsed;
		}
	}
	public Visibility IsRestoreButtonVisible
	{
		get
		{
			if (this.m_isMaximized)
			{
				return Visibility.Visible;
			}
			return Visibility.Collapsed;
		}
	}
	public string VersionStr
	{
		get
		{
			return UpdateChecker.GetVersionLabel();
		}
	}
	/// <summary>
	/// Saved under the same settings key the constructor reads it from.
	/// </summary>
	public bool IsMonitoringExpanded
	{
		get
		{
			return this.m_IsMonitoringExpanded;
		}
		set
		{
			this.m_IsMonitoringExpanded = value;
			this._settings["IsMonitoringExpanded"] = value;
			this.RaisePropertyChanged("IsMaximizeButtonVisible");
			this.RaisePropertyChanged("IsRestoreButtonVisible");
		}
	}
	/// <summary>
	/// Each placement setter writes through to settings, so the stored placement always matches the
	/// last value set, including values set during construction.
	/// </summary>
	public int Top
	{
		get
		{
			return this.m_top;
		}
		set
		{
			this.m_top = value;
			this._settings["Location_Top"] = value;
			this.RaisePropertyChanged("Top");
		}
	}
	public int Left
	{
		get
		{
			return this.m_left;
		}
		set
		{
			this.m_left = value;
			this._settings["Location_Left"] = value;
			this.RaisePropertyChanged("Left");
		}
	}
	public int Width
	{
		get
		{
			return this.m_width;
		}
		set
		{
			this.m_width = value;
			this._settings["Location_Width"] = value;
			this.RaisePropertyChanged("Width");
		}
	}
	public int Height
	{
		get
		{
			return this.m_height;
		}
		set
		{
			this.m_height = value;
			this._settings["Location_Height"] = value;
			this.RaisePropertyChanged("Height");
		}
	}
	public bool IsLoading
	{
		get
		{
			return this.m_IsLoading;
		}
		private set
		{
			this.m_IsLoading = value;
		}
	}
	/// <summary>
	/// An empty property name tells WPF bindings that any property may have changed, so all of them
	/// are read again.
	/// </summary>
	private void OnActionHandlerTriggered(object sender, PropertyChangedEventArgs e)
	{
		this.RaisePropertyChanged(string.Empty);
	}
	/// <summary>
	/// Called once any waiting dialog has closed. The selected test is handed to the runner before
	/// StartTest, and the progress card is refreshed before the transitioner moves on. transition
	/// must be null or an IInputElement, or the cast throws; it is the element where the routed
	/// MoveNext command begins looking for handlers.
	/// </summary>
	private void PerformTest(object transition)
	{
		m_externalActionHandler.HasValidLicense();
		m_TestServiceProvider.Test = TestAggregatorUserControlViewModel.SelectedTestViewModel.Test;
		m_TestServiceProvider.StartTest();
		TestProgressUserControlViewModel.Refresh();
		_closeSmallDialogOnProgress = true;
		Transitioner.MoveNextCommand.Execute(null, (IInputElement)transition);
		Task.Delay(this.SmallDialogCloseDelay).ContinueWith<bool>((t => _closeSmallDialogOnProgress = false));
	}
	/// <summary>
	/// Only one runner property, named by a table entry, leads to two notifications that are also
	/// named by table entries; other runner changes are ignored.
	/// </summary>
	private void OnTestServicePropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == StringTable.Get(1344278082))
		{
			this.RaisePropertyChanged(StringTable.Get(1344300744));
			this.RaisePropertyChanged(StringTable.Get(1344300752));
		}
	}
	/// <summary>
	/// Delegates to the runner's SaveReport and does nothing else here.
	/// </summary>
	public void RefreshViews()
	{
		m_TestServiceProvider.SaveReport();
	}
	/// <summary>
	/// Renders v to a PNG file; a null visual or an empty name returns without writing anything.
	/// </summary>
	public static void SaveScreenshot(Visual v, string fileName)
	{
		if ((v == null) || string.IsNullOrEmpty(fileName))
		{
			return;
		}
		Rect descendantBounds = VisualTreeHelper.GetDescendantBounds(v);
		// Bounds are truncated to whole pixels at 96 DPI, which is one pixel per
		// device-independent unit; a 1000.6 by 700.4 bound gives a 1000 by 700 bitmap.
		RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)descendantBounds.Width, (int)descendantBounds.Height, 96.0, 96.0, PixelFormats.Pbgra32);
		DrawingVisual drawingVisual = new DrawingVisual();
		using (DrawingContext drawingContext = drawingVisual.RenderOpen())
		{
			// Drawing through a VisualBrush into a rectangle at the origin moves content whose
			// bounds start at, say, (8, 8) to (0, 0), so it is neither offset nor clipped in the
			// bitmap.
			VisualBrush visualBrush = new VisualBrush(v);
			drawingContext.DrawRectangle(visualBrush, null, new Rect(new Point(), descendantBounds.Size));
		}
		renderTargetBitmap.Render(drawingVisual);
		PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
		pngBitmapEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
		// File.Create replaces any existing file of the same name.
		using (Stream stream = File.Create(fileName))
		{
			pngBitmapEncoder.Save(stream);
		}
	}
	public event PropertyChangedEventHandler PropertyChanged;
	/// <summary>
	/// Raises the event only when a handler is attached, so setters called in the constructor
	/// before any binding notify nobody.
	/// </summary>
	protected void RaisePropertyChanged(string propertyName)
	{
		if (this.PropertyChanged != null)
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	private async void OpenSettingsAsync()
	{
		NumericTextView dialog = new NumericTextView { DataContext = this.SettingsUserControlViewModel };
		// The await finishes when the dialog in the host named RootDialog closes; because the
		// method is async void, callers cannot await it.
		await DialogHost.Show(dialog, "RootDialog");
	}
	private async void OpenAboutAsync()
	{
		MonitorTabView dialog = new MonitorTabView { DataContext = this.AboutUserControlViewModel };
		await DialogHost.Show(dialog, "RootDialog");
	}
	/// <summary>
	/// Ignored while the click guard is set. With a valid license, a waiting dialog is reset and
	/// shown, and the test starts only after it closes; without one, the test starts at once.
	/// </summary>
	private async void StartTestAsync(object x)
	{
		if (!_closeSmallDialogOnProgress)
		{
			if (m_externalActionHandler.HasValidLicense())
			{
				GraphicsCardView dialog = new GraphicsCardView
				{
					DataContext = this.WaitingUserControlViewModel
				};
				WaitingUserControlViewModel.ResetWaiting();
				await DialogHost.Show(dialog, "RootDialog");
			}
			PerformTest(x);
		}
	}
	/// <summary>
	/// Does the same full refresh as OnActionHandlerTriggered, here for changes in the string
	/// source.
	/// </summary>
	private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		this.RaisePropertyChanged(string.Empty);
	}
}
