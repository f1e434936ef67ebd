using System;

/// <summary>
/// The program's periodic tick: sensors refresh and the test state machine advances on it. The tick
/// is raised off the UI thread.
/// </summary>
public interface ApplicationState
{
    void Subscribe(EventHandler<EmptyEventArgs> handler);

    /// <summary>
    /// Called once the main window has closed: no tick is raised after it.
    /// </summary>
    void Save();
}
