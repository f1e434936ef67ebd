/*
 * Tracks trial launches and signed license files. Launch state lives in a registry key under HKLM
 * as RSA-encrypted Base64 strings: one value holds a process id, and another holds a launch count
 * and a process id joined by a separator. Construction rewrites both values and then writes two
 * encrypted lines to a file under AppData. GetLaunchCount reads the values back and accepts the
 * count only when both ids agree. License files next to the entry assembly hold a Base64 payload
 * and a signature separated by '|'. Once the signature checks out, the payload splits on ';' into
 * fields, the third a date and the fourth a token.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using static System.Environment;
using static System.Text.Encoding;

public sealed class TrialLicense : AutoStartService, INotifyPropertyChanged
{
    private string _reservedKey = TextUtil.pf(StringTable.baa(1344288285), 24);
    /// <summary>
    /// A file under roaming AppData. If the registry key is missing, the mere existence of this
    /// file makes GetLaunchCount return 99 instead of 0.
    /// </summary>
    private readonly string _licenseSrorageFile = Path.Combine(GetFolderPath(SpecialFolder.ApplicationData), StringTable.baa(1344288510));

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Each start of the program counts as one launch of the trial.
    /// </summary>
    public TrialLicense()
    {
        // Runs the launch bookkeeping at every construction. InstallLicenseFile catches all of its
        // own exceptions, so a missing write permission does not stop construction.
        InstallLicenseFile();
    }

    #region Private Methods

    private bool IsLicenseExpired()
    {
        var directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        // Returns true as soon as any matching file carries a date later than now. Files that fail
        // to parse or verify give DateTime.MinValue and never match.
        foreach (var licenseFile in Directory.EnumerateFiles(directory, StringTable.baa(1344288451)))
        {
            var content = File.ReadAllText(licenseFile);

            var license = GetLicenseDate(content);
            if (license > DateTime.Now)
                return true;
        }

        return false;
    }

    private bool IsLicenseExpired(string output)
    {
        var directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        foreach (var licenseFile in Directory.EnumerateFiles(directory, StringTable.baa(1344288451)))
        {
            var content = File.ReadAllText(licenseFile);

            var license = GetLicenseDate(content);
            // The first file dated later than now decides the result alone. It matches only when
            // its token field is non-empty and equals output, ignoring case. Later files are not
            // examined.
            if (license > DateTime.Now)
            {
                var licenseOutput = GetLicenseOutput(content);
                return licenseOutput != string.Empty && licenseOutput.Equals(output, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        return false;
    }

    public DateTime GetLicenseDate()
    {
        var directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        var result = DateTime.MinValue;

        // Keeps the latest date across all files. The result is DateTime.MinValue when there are
        // no files or none is valid.
        foreach (var licenseFile in Directory.EnumerateFiles(directory, StringTable.baa(1344288451)))
        {
            var content = File.ReadAllText(licenseFile);

            var current = GetLicenseDate(content);
            if (result < current)
                result = current;
        }

        return result;
    }

    private DateTime GetLicenseDate(string licenseFileContent)
    {
        var result = DateTime.MinValue;

        var parts = licenseFileContent.Split('|');
        // Every failure path returns DateTime.MinValue: a wrong number of '|' parts, a failed
        // signature, fewer than three fields, or a date that doesn't fit the exact format.
        if (parts.Length != 2)
            return result;

        if (!Verifying(parts[0], TextUtil.pf(StringTable.baa(1344288479), -33), parts[1]))
            return result;

        // Verifying has already Base64-decoded this same string, so once verification passes, this
        // decode cannot fail.
        var wrapper = System.Convert.FromBase64String(parts[0]);
        var arrayDecoded = UTF8.GetString(wrapper);
        var values = arrayDecoded.Split(';');
        if (values.Length < 3)
            return result;

        var licenseDateStr = values[2];

        // The exact format from the string table is used with the invariant culture, so the
        // machine's locale has no effect on parsing.
        if (!DateTime.TryParseExact(licenseDateStr, StringTable.baa(1344288217), CultureInfo.InvariantCulture, DateTimeStyles.None,
            out var licenseDate))
            return result;

        return licenseDate;
    }

    private string GetLicenseOutput(string licenseFileContent)
    {
        var parts = licenseFileContent.Split('|');
        if (parts.Length != 2)
            return string.Empty;

        if (!Verifying(parts[0], TextUtil.pf(StringTable.baa(1344288479), -33), parts[1]))
            return string.Empty;

        var wrapper = System.Convert.FromBase64String(parts[0]);
        var arrayDecoded = UTF8.GetString(wrapper);
        var values = arrayDecoded.Split(';');
        // The token field is the fourth one. Any earlier failure, or a missing fourth field, gives
        // an empty string, which IsLicenseExpired(string) treats as no match.
        if (values.Length < 4)
            return string.Empty;

        return values[3];
    }

    #endregion

    #region Public Methods

    public void InstallLicenseFile()
    {
        try
        {
            var processId = Process.GetCurrentProcess().Id;
            // The count is read before either registry value is overwritten. Example: after a
            // launch in process 1234, the stored values are 1234 and count 1 with 1234. The next
            // launch, in process 5678, reads 1 here and then stores 5678 and count 2 with 5678.
            var appUseCount = GetLaunchCount();

            var patchToUi = TestCreateKeyWithoutAdmin(processId);
            // Writing the id value doubles as a permission test. Without write access to HKLM, the
            // method stops here and leaves the count and the file untouched.
            if (!patchToUi)
                return;

            using var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(StringTable.baa(1344288168));

            var helpEntry1 = (appUseCount + 1).ToString(CultureInfo.InvariantCulture) + StringTable.baa(1344288180) + processId;

            var helpEntry2 = EncryptString(helpEntry1);
            key.SetValue(StringTable.baa(1344288140), helpEntry2, Microsoft.Win32.RegistryValueKind.String);

            if(!Directory.Exists(Path.GetDirectoryName(_licenseSrorageFile)))
                Directory.CreateDirectory(Path.GetDirectoryName(_licenseSrorageFile));

            // The two encrypted strings are joined by a newline and stored as ASCII. Base64 text
            // is pure ASCII, so nothing is lost.
            var fileContent = EncryptString(StringTable.baa(1344288152)) + NewLine + EncryptString(StringTable.baa(1344287286));
            File.WriteAllBytes(_licenseSrorageFile, ASCII.GetBytes(fileContent));
            RaisePropertyChanged(string.Empty);
        }
        catch
        {
            // Mostly UnauthorizedAccessException or SecurityException --> Without Admin
        }
    }

    public bool HasValidLicense()
    {
        // Any license file dated later than now makes this return false at once. Otherwise the
        // result is true once the launch count reaches 5, and that includes the failure value 99.
        if(IsLicenseExpired())
            return false;

        return GetLaunchCount() >= 5;
    }

    public bool IsTrialExpired()
    {
        return !HasValidLicense();
    }

    public bool IsTokenValid(string output)
    {
        return IsLicenseExpired(output);
    }

    public int GetLaunchCount()
    {
        try
        {
            // This is the process id from the id value, not a count. TestRunningProcess compares
            // it with the id stored in the pair.
            var appUseCount = GetAppUsageCounterLocal();

            var patchToUi = TestRunningProcess(appUseCount);
            // Both values are -1 only when the registry key is missing. In that case the existence
            // of the AppData file alone chooses between 99 and 0.
            if(appUseCount == -1 && patchToUi == -1)
                return File.Exists(_licenseSrorageFile) ? 99 : 0;

            return patchToUi;
        }
        catch
        {
            return 99;
        }
    }

    private int TestRunningProcess(int processId)
    {
        try
        {
            using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.baa(1344288168));

            // -1 here means the key is missing. Every other problem gives 99: a missing pair
            // value, anything other than two '|'-separated fields, an unparsable id, or an id that
            // differs from the given one.
            if (key == null)
                return -1;

            var helpEntry3 = key?.GetValue(StringTable.baa(1344288140));

            if (helpEntry3 == null)
                return 99;

            var helpEntry2As = helpEntry3 as string;
            var helpEntry2 = DecryptString(helpEntry2As);
            var splitted = helpEntry2.Split('|');

            if (splitted.Length != 2)
                return 99;


            if (!int.TryParse(splitted[1], out var storedProcessId))
                return 99;

            if (storedProcessId != processId)
                return 99;

            return int.TryParse(splitted[0], out var appUseCountStored) ? appUseCountStored : 99;
        }
        catch
        {
            return 99;
        }
    }

    /// <summary>
    /// Returns the stored usage value, or -1 if the registry key doesn't exist.
    /// </summary>
    /// <returns></returns>
    private int GetAppUsageCounterLocal()
    {
        try
        {

            using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.baa(1344288168));

            if (key == null)
                return -1;

            // Reads the value that TestCreateKeyWithoutAdmin writes, which is a process id. A
            // missing value gives 0, and so does text that won't parse, including the empty string
            // DecryptString returns on failure.
            var helpEntry3 = key?.GetValue(StringTable.baa(1344287422));

            if (helpEntry3 == null)
                return 0;

            var helpEntry2As = helpEntry3 as string;
            return int.TryParse(DecryptString(helpEntry2As), out var result) ? result : 0;
        }
        catch
        {
            return 0;
        }
    }

    private bool TestCreateKeyWithoutAdmin(int helpEntry1As)
    {
        try
        {
            // CreateSubKey opens the key or creates it. Without sufficient rights it throws, and
            // that becomes false below.
            using var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(StringTable.baa(1344288168));
            var helpEntry2 = EncryptString(helpEntry1As.ToString());
            key.SetValue(StringTable.baa(1344287422), helpEntry2, Microsoft.Win32.RegistryValueKind.String);

            return true;
        }
        catch
        {
            // Nothing to do, if no privileges to write!
            return false;
        }
    }

    #endregion

    #region Encrypt RSA Decrypt RSA

    private string EncryptString(string content)
    {
        // Encryption and decryption load their keys from two different table entries, both passed
        // through TextUtil.pf with different offsets.
        return EncryptString(content, TextUtil.pf(StringTable.baa(1344287371), -31));
    }

    private string DecryptString(string content)
    {
        return DecryptString(content, TextUtil.pf(StringTable.baa(1344287157), -30));
    }

    private string EncryptString(string content, string key)
    {
        var contentWrapper = UTF8.GetBytes(content);
        using var csp = new RSACryptoServiceProvider();

        try
        {
            csp.FromXmlString(key.ToString());
            // The true argument selects OAEP padding. The same setting is needed in DecryptString
            // for the round trip to work.
            var encryptedBytes = csp.Encrypt(contentWrapper, true);
            var encryptedBase64String = System.Convert.ToBase64String(encryptedBytes);

            return encryptedBase64String;
        }
        finally
        {
            // Clearing PersistKeyInCsp keeps the imported key out of the machine's key container
            // store.
            csp.PersistKeyInCsp = false;
        }
    }

    private string DecryptString(string content, string key)
    {
        var contentWrapper = UTF8.GetBytes(content);
        using var csp = new RSACryptoServiceProvider();

        try
        {
            var dataToDecrypt = content;
            csp.FromXmlString(key);
            var decryptMe = System.Convert.FromBase64String(dataToDecrypt);
            // Any failure returns an empty string rather than throwing: bad Base64, a wrong key,
            // or a padding mismatch.
            var decryptedMe = csp.Decrypt(decryptMe, true);
            var decryptedMeToString = UTF8.GetString(decryptedMe);
            return decryptedMeToString;
        }
        catch
        {
            return string.Empty;
        }
        finally
        {
            csp.PersistKeyInCsp = false;
        }
    }

    private string Signing(string content, string key)
    {
        var sha1 = new SHA1Managed();
        var contentWrapper = ASCII.GetBytes(content);
        var csp = new RSACryptoServiceProvider();

        try
        {
            csp.FromXmlString(key);
            // Signs the ASCII bytes of the content with SHA-1 and returns the signature as Base64.
            var sig = csp.SignData(contentWrapper, sha1);
            var result = System.Convert.ToBase64String(sig);
            return result;
        }
        finally
        {
            csp.Clear();
        }
    }

    private bool Verifying(string content, string key, string signature)
    {
        try
        {
            var csp = new RSACryptoServiceProvider();

            try
            {
                csp.FromXmlString(key);

                var sha1 = new SHA1CryptoServiceProvider();
                var signatureWrapper = System.Convert.FromBase64String(signature);
                var contenrWrapper = System.Convert.FromBase64String(content);
                // The signature is checked over the Base64-decoded payload bytes. Any exception,
                // such as malformed Base64 or a bad key string, returns false.
                return csp.VerifyData(contenrWrapper, sha1, System.Convert.FromBase64String(signature));
            }
            finally
            {
                csp.Clear();
            }
        }
        catch
        {
            return false;
        }
    }

    #endregion

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
