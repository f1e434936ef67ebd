/// <summary>
/// Saves or loads a report file at a path string; both calls return void.
/// </summary>
public interface IReportFileStore
{
    void SaveReportFile(string path);

    void LoadReportFile(string path);
}
