using System.Collections.Concurrent;

/// <summary>
/// Lines of a process's output: filled from the process's output thread, drained on the tick.
/// </summary>
public sealed class OutputBuffer
{
    private readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

    public void Enqueue(string line)
    {
        lines.Enqueue(line);
    }

    /// <summary>
    /// The oldest line not yet read, or null when there is none.
    /// </summary>
    public string ReadLine()
    {
        return lines.TryDequeue(out var line) ? line : null;
    }
}
