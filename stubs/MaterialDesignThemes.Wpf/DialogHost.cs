// Stand-in for MaterialDesignThemes.Wpf.DialogHost: shows one dialog at a time over its content,
// found by its Identifier, until the dialog runs CloseDialogCommand.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public static readonly DependencyProperty IdentifierProperty =
            DependencyProperty.Register(nameof(Identifier), typeof(object), typeof(DialogHost));

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(DialogHost));

        public static readonly DependencyProperty DialogContentProperty =
            DependencyProperty.Register(nameof(DialogContent), typeof(object), typeof(DialogHost));

        private static readonly List<DialogHost> LoadedHosts = new List<DialogHost>();
        private TaskCompletionSource<object> closed;

        static DialogHost()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogHost), new FrameworkPropertyMetadata(typeof(DialogHost)));
        }

        public DialogHost()
        {
            Loaded += (sender, e) => LoadedHosts.Add(this);
            Unloaded += (sender, e) => LoadedHosts.Remove(this);
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (sender, e) => Close(e.Parameter)));
        }

        public object Identifier
        {
            get => GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        /// <summary>
        /// Setting IsOpen to false in this stub only hides the dialog and leaves the task from Show
        /// unfinished; in MaterialDesignThemes, closing a dialog through IsOpen also completes that
        /// task.
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public object DialogContent
        {
            get => GetValue(DialogContentProperty);
            set => SetValue(DialogContentProperty, value);
        }

        /// <summary>
        /// Shows the content on the loaded host with that identifier; the task ends with the close
        /// command's parameter when the dialog is closed. A host already showing a dialog refuses
        /// another.
        /// </summary>
        public static Task<object> Show(object content, object identifier)
        {
            var host = LoadedHosts.Single(candidate => Equals(candidate.Identifier, identifier));
            if (host.IsOpen)
                throw new InvalidOperationException("DialogHost is already open.");
            host.closed = new TaskCompletionSource<object>();
            host.DialogContent = content;
            host.IsOpen = true;
            return host.closed.Task;
        }

        private void Close(object result)
        {
            IsOpen = false;
            DialogContent = null;
            closed?.TrySetResult(result);
        }
    }
}
