/// <summary>
/// Keys of language texts that several view models share.
/// </summary>
public static class LanguageKeys
{
    public const string POWER = "Power";
    public const string ERRORS = "Errors";
    public const string NO_ERRORS_FOUND = "NoErrorsFound";
    public const string DISK_TEST_FILE_NOT_CREATED = "DiskTestFileNotCreated";
}
