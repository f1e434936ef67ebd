/*
 * Supplies a single localized heading for a WPF view and keeps it current when the language
 * changes. The constructor subscribes to the localizer. Each language change raises
 * PropertyChanged with an empty name, and the binding then re-reads ScheduleLabel, which looks up
 * its key in whatever language is selected at that moment.
 */
using System;
using System.ComponentModel;
using System.Windows;

public sealed class ScheduleLabelViewModel : IInfiniteScheduleViewModel, System.ComponentModel.INotifyPropertyChanged
{
    private readonly ILocalizer localizer;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

    public ScheduleLabelViewModel(ILocalizer localizer)
    {
        this.localizer = localizer;
        // Nothing in this class removes this subscription, so the localizer's event keeps a
        // reference to this view model.
        this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
    }

    /// <summary>
    /// Evaluated on every read rather than stored, so no cached text can outlive a language switch.
    /// </summary>
    public string ScheduleLabel => this.localizer["monitoring_header"];

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        // Adds a handler without locking: the combined delegate is published only if the field
        // still holds the delegate it was built from; otherwise the loop rebuilds it from the
        // newer value.
        add
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
            }
            while ((object)propertyChangedEventHandler != (object)propertyChangedEventHandler2);
        }
        // Mirror of add, using Delegate.Remove.
        remove
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
            }
            while ((object)propertyChangedEventHandler != (object)propertyChangedEventHandler2);
        }
    }

    protected void RaisePropertyChanged(string name)
    {
        // Copying the field keeps the null check and the call on the same delegate.
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
        if (propertyChangedEventHandler == null)
        {
            return;
        }
        propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    private void OnLocalizerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // An empty name stands for all properties, and ScheduleLabel is this class's only public
        // property.
        this.RaisePropertyChanged(string.Empty);
    }
}
