// Stand-in for the program's hidden string table. The real table is the maker's and is not decoded:
// each call returns the id's decimal digits as the text.
public static class StringTable
{
    public static string Get(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);

    public static string GetString(int id) => Get(id);

    public static string baa(uint id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);
}

/// <summary>
/// Stand-in for the second step of the hidden strings: the text is returned as it is, not decoded.
/// </summary>
public static class TextUtil
{
    public static string pf(string text, int shift) => text;
}

/// <summary>
/// Stand-in for the hidden strings of another version of the code: the id's digits as the text.
/// </summary>
public static class SettingKeys
{
    public static string afu(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
