/*
 * Builds the application's display version and checks a server for a newer release. The server
 * reply must be two comma-separated version strings. A build whose revision is 99 compares only
 * against the first string; any other build compares against the higher of the two. When a newer
 * version is found, it is formatted, cached in the static LatestVersion and returned.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

public static class UpdateChecker
{
    #region Public Fields

    /// <summary>
    /// When nothing newer is found, CheckForUpdate returns an empty string but leaves this field as
    /// it was.
    /// </summary>
    public static string LatestVersion = string.Empty;

    #endregion

    #region Public Properties/Methods

    public static string GetVersionLabel()
    {
        return StringTable.baa(1344282647) + Version;
    }

    /// <summary>
    /// Returns the version number.
    /// </summary>
    public static string Version
    {
        get
        {
            if (Assembly.GetExecutingAssembly().GetName().Version.Revision == 99)
            {
                System.Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format(StringTable.baa(1344282830), appVersion.Major, appVersion.Minor, appVersion.Build);
            }
            else
            {
                System.Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
                string revisionSuffix = StringTable.baa(1344282863);
                return string.Format(StringTable.baa(1344282855), appVersion.Major, appVersion.Minor, appVersion.Build,
                    revisionSuffix, appVersion.Revision);
            }
        }
    }

    private async static Task<string> FetchVersionInfoAsync()
    {
        // The ?? fallback applies only if the table lookup returns null.
        using (var httpResponseMessage = await new HttpClient().GetAsync(StringTable.baa(1344282683) ?? string.Empty))
            return await httpResponseMessage.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Compares the local version with the version numbers from the server. 
    /// If the local version is lower, a newer version is available.
    /// </summary>
    /// <returns>The version if a new version is available, otherwise an empty string.</returns>
    public static string CheckForUpdate()
    {
        // A blocking request. Network and HTTP errors propagate as exceptions, and so do version
        // strings that cannot be parsed further down.
        var request = (HttpWebRequest)WebRequest.Create(StringTable.baa(1344282832));
        using (var response = (HttpWebResponse)request.GetResponse())
        using (var stream = response.GetResponseStream())
        {
            using (var sr = new StreamReader(stream))
            {
                var content = sr.ReadToEnd();
                var versions = content.Split(',');
                if (versions.Length != 2)
                    return string.Empty;

                // A table string is removed from each part before parsing. The Version constructor
                // throws if the remaining text is not a valid version.
                var verFromArray = new Version(versions[0].Replace(StringTable.baa(1344282767), string.Empty));
                var verFromArraySecond = new Version(versions[1].Replace(StringTable.baa(1344282781), string.Empty));

                var appVersion = Assembly.GetExecutingAssembly().GetName().Version;
                Version verFromServer = null;

                if (appVersion.Revision == 99)
                {
                    var compareResult = appVersion.CompareTo(verFromArray);
                    if (compareResult < 0)
                        verFromServer = verFromArray;
                }
                else
                {
                    var ver = verFromArray;

                    if (verFromArray.CompareTo(verFromArraySecond) < 0)
                        ver = verFromArraySecond;

                    var compareResult = appVersion.CompareTo(ver);
                    if (compareResult < 0)
                        verFromServer = ver;
                }

                if (verFromServer == null)
                    return string.Empty;

                // A server version with revision 99 is shown in the same three-part format that
                // Version uses. Any other version uses Version.ToString, for example 2.0.2.1.
                if (verFromServer.Revision == 99)
                    LatestVersion = string.Format(StringTable.baa(1344282830), verFromServer.Major, verFromServer.Minor,
                        verFromServer.Build);
                else
                    LatestVersion = verFromServer.ToString();
            }
        }

        return LatestVersion;
    }
    #endregion
}
