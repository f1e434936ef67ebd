/*
 * Main window that binds to the main view model and reshapes its grid and width around a
 * monitoring panel held in column 2. The constructor restores the saved maximized and panel state,
 * hooks the native window procedure so that maximizing fits the monitor's work area, and starts a
 * background update check. That check blocks until the dialog host has loaded, because loading
 * first runs a presence and token check that may show an exit dialog and end the process.
 * Expanding or collapsing the panel animates Width with the columns pinned in pixels, then returns
 * them to star sizing; isAnimating, guarded by animationLock, keeps animations from overlapping.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using MaterialDesignThemes.Wpf;

namespace App.Charts
{
    public sealed partial class ShellWindow : Window
    {
        private readonly ILinkCardViewModel linkCardViewModel = null;
        private readonly AboutViewModelBase aboutViewModel = null;
        private readonly AutoStartService autoStartService = null;
        /// <summary>
        /// Written on the UI thread by OnDialogHostLoaded and polled by the background update
        /// check.
        /// </summary>
        private bool isDialogHostLoaded = false;
        /// <summary>
        /// Set by the first click on the expander and never cleared, so expander events raised
        /// before any click change nothing.
        /// </summary>
        private bool isExpanderClicked = false;
        /// <summary>
        /// True from the start of an expand or collapse animation until its Completed handler; read
        /// and written only inside animationLock.
        /// </summary>
        private bool isAnimating = false;
        private object animationLock = null;

        public ShellWindow(IMainWindowViewModel viewModel, ILinkCardViewModel linkCardViewModel, AboutViewModelBase aboutViewModel, AutoStartService autoStartService)
        {
            // Kept for the dialogs opened later: the exit dialog, the startup dialog and the token
            // check.
            this.linkCardViewModel = linkCardViewModel; this.aboutViewModel = aboutViewModel; this.autoStartService = autoStartService;
            animationLock = new object();
            InitializeComponent();
            DataContext = viewModel;
            // The window handle exists only from SourceInitialized on, so the message hook cannot
            // be attached here.
            SourceInitialized += AttachWindowProc;
            StateChanged += OnWindowStateChanged;
            // Runs on a thread-pool thread, so the one-second polling in ShowUpdateNoticeWhenReady
            // never blocks the UI thread.
            Task.Run(StartUpdateCheck);
            WindowState = viewModel.IsMaximized ? WindowState.Maximized : WindowState.Normal;

            // With the panel open, columns 0 and 2 each take one star and so share the spare width
            // equally; with it closed, column 2 is zero wide and the width limits change to
            // ExpandedWidth and WideWidth.
            if(((IMainWindowViewModel)DataContext).IsMonitoringExpanded == true)
            {
                mainGrid.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Star);
                mainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                MinWidth = LayoutMetrics.CompactWidth();
                MaxWidth = LayoutMetrics.Unbounded();
            }
            else
            {
                mainGrid.ColumnDefinitions[2].Width = new GridLength(0);
                mainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                MinWidth = LayoutMetrics.ExpandedWidth();
                MaxWidth = LayoutMetrics.WideWidth();
            }
        }

        /// <summary>
        /// MONITORINFO is a class, so it is passed by reference and GetMonitorInfo can fill its
        /// rectangles.
        /// </summary>
        [DllImport("user32")]
        internal static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);

        [DllImport("User32")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            /// <summary>
            /// GetMonitorInfo needs cbSize set to the structure's size, so the initializer sets it
            /// on every new instance.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public static readonly RECT Empty = new RECT();

            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(RECT rcSrc)
            {
                this.left = rcSrc.left;
                this.top = rcSrc.top;
                this.right = rcSrc.right;
                this.bottom = rcSrc.bottom;
            }

            /// <summary>
            /// Width is never negative because of the absolute value, while Height goes negative
            /// when bottom is above top.
            /// </summary>
            public int Width { get { return Math.Abs(this.right - this.left); } }
            public int Height { get { return this.bottom - this.top; } }

            /// <summary>
            /// Any rectangle with zero or negative width or height counts as empty, not only the
            /// all-zero Empty value.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    return this.left >= this.right ||
                        this.top >= this.bottom;
                }
            }

            public override string ToString()
            {
                if (this == Empty)
                {
                    return "RECT {Empty}";
                }
                return "RECT { left : " + left + " / top : " + top + " / right : " + right + " / bottom : " + bottom + " }";
            }

            public override bool Equals(Object obj)
            {
                return obj is RECT && this == (RECT)obj;
            }

            /// <summary>
            /// Sums the four field hashes, so rectangles that are equal under == always hash the
            /// same.
            /// </summary>
            public override int GetHashCode()
            {
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }

            public static bool operator ==(RECT rect1, RECT rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top
                        && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }

            public static bool operator !=(RECT rect1, RECT rect2)
            {
                return !(rect1 == rect2);
            }
        }

        /// <summary>
        /// Read from and written back to native memory, so the field order has to match the native
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };

        private void StartUpdateCheck()
        {
            ShowUpdateNoticeWhenReady();
        }

        /// <summary>
        /// Runs on the background thread: the update query goes first, then the loop waits until
        /// the dialog host has loaded before any dialog is shown.
        /// </summary>
        private void ShowUpdateNoticeWhenReady()
        {
            string pendingMessage = UpdateChecker.CheckForUpdate();

            while (!isDialogHostLoaded)
            {
                Thread.Sleep(1000);
            }

            if (pendingMessage != string.Empty)
            {
                // DialogHost must be used on the UI thread, so the dialog is opened through the
                // dispatcher; the null check skips it when no Application exists, and Invoke
                // returns as soon as the dialog opens, not when it closes.
                Application.Current?.Dispatcher.Invoke<Task>(async () =>
                {
                    pendingMessage = string.Empty;
                    var startupDialog = new StartupDialogView { DataContext = aboutViewModel };
                    // Opens in the DialogHost identified as RootDialog, with the about view model
                    // as its data context.
                    await DialogHost.Show(startupDialog, "RootDialog");
                });
            }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnMinimizeClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void OnMaximizeClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }

        private void OnRestoreClick(object sender, RoutedEventArgs e)
        {
            // Clears IsMaximized directly as well as through OnWindowStateChanged.
            WindowState = WindowState.Normal;
            ((IMainWindowViewModel)DataContext).IsMaximized=false;
        }

        private void OnTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the primary mouse button is not down, and the empty catch
                // ignores that.
                DragMove();
            }
            catch{ }
        }

        /// <summary>
        /// Runs on every close request and never sets Cancel, so closing always goes ahead.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ((IMainWindowViewModel)DataContext).RefreshViews();
        }

        /// <summary>
        /// A failed token check shows the exit dialog; the flag is set in every case, and since
        /// ShowExitDialog returns at its first await, the update check is released while that
        /// dialog is still open.
        /// </summary>
        private void OnDialogHostLoaded(object sender, RoutedEventArgs e)
        {
            if (SystemQueryHelper.QueryPresence())
            {
                string description = SystemQueryHelper.QueryDescription();

                if (!autoStartService.IsTokenValid(description))
                {
                    ShowExitDialog();
                }
            }
            isDialogHostLoaded = true;
        }


        /// <summary>
        /// async void, so the caller continues at once; the process ends with code 0 when the
        /// dialog closes, whatever the user chose.
        /// </summary>
        private async void ShowExitDialog()
        {
            var exitDialog = new ExitDialogView { DataContext = linkCardViewModel }
            ;
            await DialogHost.Show(exitDialog, "RootDialog");
            Environment.Exit(0);
        }

        /// <summary>
        /// Does nothing while loading or before the expander has been clicked, so setting the panel
        /// state from a binding does not animate; checking and setting isAnimating inside one lock
        /// lets only one animation start.
        /// </summary>
        private void OnMonitoringExpanded(object sender, RoutedEventArgs e)
        {
            if (((IMainWindowViewModel)DataContext).IsLoading) { return; }
            if (!isExpanderClicked) { return; }
            lock (animationLock)
            {
                if (isAnimating) { return; }
                isAnimating = true;
            }
            double sideWidth = mainGrid.ColumnDefinitions[0].ActualWidth;
            // Lifts the limit first so that WideWidth cannot clip the new, wider width.
            MaxWidth = LayoutMetrics.Unbounded();
            // The new column 2 gets the width of column 0: a 900-wide window with a 400-wide
            // column 0 aims for 1300.
            double targetWidth = ActualWidth + sideWidth;
            double width = SystemParameters.WorkArea.Width;

            // If that exceeds the work area, say 1200, the window takes the full 1200 and each
            // side column gets (1200 - 70) / 2 = 565.
            if (targetWidth > width)
            {
                targetWidth =width;
                sideWidth = (targetWidth - 70) / 2;
            }

            // Pixel widths keep the columns from redividing while the window width changes during
            // the animation.
            mainGrid.ColumnDefinitions[0].Width = new GridLength(sideWidth, GridUnitType.Pixel);
            mainGrid.ColumnDefinitions[2].Width = new GridLength(sideWidth, GridUnitType.Pixel);
            // The animation lets go of Width when it ends, so the window keeps the target width and
            // can be resized afterwards.
            var expandAnimation = new DoubleAnimation(ActualWidth, targetWidth, TimeSpan.FromMilliseconds(500)) { FillBehavior = FillBehavior.Stop };
            expandAnimation.Completed += OnExpandAnimationCompleted;
            // Width is the base value the window falls back to once the animation is removed, so
            // it is set to the target before the animation starts.
            Width = targetWidth;
            BeginAnimation(WidthProperty, expandAnimation);
        }


        /// <summary>
        /// Same guards as OnMonitoringExpanded; the window shrinks by the width of column 2, so
        /// 1300 wide with a 400-wide column 2 animates down to 900.
        /// </summary>
        private void OnMonitoringCollapsed(object sender, RoutedEventArgs e)
        {
            if (((IMainWindowViewModel)DataContext).IsLoading) { return; }
            if (!isExpanderClicked) { return; }
            lock (animationLock)
            {
                if (isAnimating) { return; }
                isAnimating = true;
            }
            // Both side columns are pinned at their current pixel widths so that column 0 keeps
            // its size while the window shrinks.
            double firstWidth = mainGrid.ColumnDefinitions[0].ActualWidth;
            double lastWidth = mainGrid.ColumnDefinitions[2].ActualWidth;
            MinWidth = LayoutMetrics.ExpandedWidth();

            mainGrid.ColumnDefinitions[0].Width = new GridLength(firstWidth, GridUnitType.Pixel);
            mainGrid.ColumnDefinitions[2].Width = new GridLength(lastWidth, GridUnitType.Pixel);

            var collapseAnimation = new DoubleAnimation(ActualWidth, ActualWidth - lastWidth, TimeSpan.FromMilliseconds(500)) { FillBehavior = FillBehavior.Stop };
            collapseAnimation.Completed += OnCollapseAnimationCompleted;
            // As with expanding, the final width is set as the base value before the animation
            // starts.
            Width = ActualWidth - lastWidth;
            BeginAnimation(WidthProperty, collapseAnimation);
        }



        /// <summary>
        /// Runs before the expander reacts; marking the click here lets the expand and collapse
        /// handlers run, and clicks are swallowed while an animation runs or the window is
        /// maximized.
        /// </summary>
        private void OnExpanderPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isExpanderClicked = true; //Expander is clicked
            lock (animationLock)
            {
                if (isAnimating || WindowState == WindowState.Maximized)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Intercepts only the window message handled by WmGetMinMaxInfo; handled stays false so
        /// default processing still runs with the changed sizes, and all other messages pass
        /// through untouched.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x24:
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = false;
                    break;
            }
            return (IntPtr)0;
        }

        private void AttachWindowProc(object sender, EventArgs e)
        {
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            HwndSource.FromHwnd(handle).AddHook(WindowProc);
        }

        /// <summary>
        /// Sets the maximized position and size to the work area of the window's monitor: for a
        /// 1920x1080 monitor with a work area of 0,0,1920,1040, the window maximizes at 0,0 with
        /// size 1920x1040, leaving the rest of the screen uncovered.
        /// </summary>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {

            RECT rectWorkArea;
            MONITORINFO monitorInfo;

            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            //get handle to monitor
            IntPtr monitorContainingApplication = MonitorFromWindow(hwnd, 0x00000002);

            // Without a monitor handle, the structure is written back unchanged.
            if (monitorContainingApplication != IntPtr.Zero)
            {
                monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitorContainingApplication, monitorInfo);
                rectWorkArea = monitorInfo.rcWork;
                RECT rectMonitorArea = monitorInfo.rcMonitor;

                // The maximized position is the work area's offset within its monitor, not a
                // screen coordinate.
                mmi.ptMaxPosition.x = Math.Abs(rectWorkArea.left - rectMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(rectWorkArea.top - rectMonitorArea.top);
                mmi.ptMaxSize.x = Math.Abs(rectWorkArea.right - rectWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(rectWorkArea.bottom - rectWorkArea.top);
            }

            Marshal.StructureToPtr(mmi, lParam, true);
        }

        /// <summary>
        /// Keeps IsMaximized in step with every state change, including ones made by the system
        /// rather than the title bar buttons.
        /// </summary>
        private void OnWindowStateChanged(object sender, EventArgs e)
        {
            ((IMainWindowViewModel)DataContext).IsMaximized = WindowState == WindowState.Maximized;
        }

        /// <summary>
        /// Returns both side columns to equal star sizing so they follow later resizes, sets the
        /// expanded minimum width and frees the animation guard.
        /// </summary>
        private void OnExpandAnimationCompleted(object sender, EventArgs e)
        {
            mainGrid.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Star);
            mainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
            MinWidth = LayoutMetrics.CompactWidth();
            lock (animationLock)
            {
                isAnimating = false;
            }
        }

        /// <summary>
        /// Zeroes column 2, restores the WideWidth limit for the collapsed layout and frees the
        /// animation guard.
        /// </summary>
        private void OnCollapseAnimationCompleted(object sender, EventArgs e)
        {
            mainGrid.ColumnDefinitions[2].Width = new GridLength(0);
            mainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
            MaxWidth = LayoutMetrics.WideWidth();
            lock (animationLock)
            {
                isAnimating = false;
            }
        }
    }
}
