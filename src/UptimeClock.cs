using System;
using System.Threading;

/// <summary>
/// Raises the application tick once per second on a thread-pool thread, from construction until Save.
/// </summary>
public sealed class UptimeClock : ApplicationState
{
    private static readonly TimeSpan Interval = TimeSpan.FromSeconds(1);
    private readonly Timer timer;
    private EventHandler<EmptyEventArgs> tick;

    public UptimeClock()
    {
        this.timer = new Timer(this.OnTimer, null, Interval, Interval);
    }

    public void Subscribe(EventHandler<EmptyEventArgs> handler)
    {
        this.tick += handler;
    }

    public void Save()
    {
        this.timer.Dispose();
    }

    private void OnTimer(object state)
    {
        this.tick?.Invoke(this, new EmptyEventArgs());
    }
}
