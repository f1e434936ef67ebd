/*
 * Starts the WPF application as a single instance. A named mutex decides whether this process
 * runs; a second launch instead brings the existing window forward and exits. The first instance
 * shows a splash screen, builds and verifies the SimpleInjector container, reloads the user
 * settings and runs the shell window. When the window's message loop ends, it saves application
 * state and settings, while native calls keep the system and display awake during the run.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using App.Charts;
using BRIRORA.Properties;
using SimpleInjector;

internal static class Startup
{
    public static SplashScreen StartupSplash;
    /// <summary>
    /// Held in a static field so the mutex object stays referenced for the life of the process; a
    /// collected local would close its handle and free the name early.
    /// </summary>
    private static Mutex instanceMutex;

    [DllImport("kernel32", SetLastError = true)]
    private static extern bool FreeLibrary(IntPtr hModule);

    [DllImport("user32", CharSet = CharSet.Unicode)]
    private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32")]
    private static extern IntPtr SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32")]
    private static extern bool IsIconic(IntPtr hWnd);

    [DllImport("user32")]
    private static extern bool OpenIcon(IntPtr hWnd);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern ThreadExecutionState SetThreadExecutionState(ThreadExecutionState esFlags);

    [STAThread]
    private static void Main()
    {
        TraceLog.Flush();
        TraceLog.LogMessage(StringTable.Get(1344278287), StringTable.Get(1344278497));

        instanceMutex = new Mutex(true,
            StringTable.Get(1344278522),
            out var createdNew);
        // With initiallyOwned true, createdNew comes back false when another process already holds
        // a mutex with this name.
        if (!createdNew)
        {
            ActivatePreviousInstance();
            return;
        }

        StartupSplash = new SplashScreen(StringTable.Get(1344278488));
        // Show(false) turns off automatic closing, so the splash stays up until the explicit Close
        // call in Run.
        StartupSplash.Show(false);
        var container = ContainerBootstrap.BuildContainer();
        TraceLog.LogMessage(StringTable.Get(1344278436), StringTable.Get(1344278497));
        Run(container);
    }

    [MethodTrace]
    private static void Run(Container container)
    {
        try
        {
            // Continuous keeps these flags in effect for this thread until changed, so neither
            // system sleep nor display power-off happens while the app runs.
            SetThreadExecutionState(ThreadExecutionState.Continuous |
                                    ThreadExecutionState.SystemRequired |
                                    ThreadExecutionState.DisplayRequired);

            var app = new MainApplication();

            app.InitializeComponent();

            // Verify runs before the window is resolved, so registration errors surface here and
            // reach the catch below instead of appearing at first use.
            container.Verify();

            ValidateSettings();

            var mainWindow = container.GetInstance<ShellWindow>();

            StartupSplash.Close(TimeSpan.FromSeconds(1));
            // Blocks until the application shuts down; state and settings are saved only after
            // that and only if nothing above threw.
            app.Run(mainWindow);

            var applicationState = container.GetInstance<ApplicationState>();
            applicationState.Save();

            var settingsStore =
                container.GetInstance<SettingsStore2>();
            settingsStore.SaveSettings();
        }
        catch (Exception e)
        {
            // Any exception, whether from Verify, window creation or the saves, is logged and Run
            // returns without saving whatever remained.
            ErrorLogger.LogException(e);
        }
    }

    [MethodTrace]
    private static void ValidateSettings()
    {
        try
        {
            //Validate Settings
            Settings.Default.Reload();
        }
        catch (ConfigurationErrorsException e)
        {
            // For an unreadable config file, the inner exception carries its path; deleting that
            // file lets the second Reload start from default settings.
            var filename = ((ConfigurationErrorsException)e.InnerException)?.Filename;
            File.Delete(filename);
            Settings.Default.Reload();
        }
    }

    private static void ActivatePreviousInstance()
    {
        // Searches by exact window title; if no window matches, the second instance exits with no
        // visible effect.
        var hWnd = FindWindow(null, StringTable.Get(1344278400));
        if (hWnd != IntPtr.Zero)
        {
            SetForegroundWindow(hWnd);
            // A minimized window is restored after it is brought to the foreground.
            if (IsIconic(hWnd)) OpenIcon(hWnd);
        }
    }
}
