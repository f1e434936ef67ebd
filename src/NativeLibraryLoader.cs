/*
 * Unpacks libraries embedded as manifest resources into a temp folder, checks them against SHA-1
 * hashes and preloads the native DLLs. It then resolves managed assemblies from that folder.
 * Initialize runs once per process and joins the platform list with the common list. Under a
 * machine-wide named mutex, ExtractAndPreload writes each missing or mismatching file, holds it
 * open read-shared and rechecks its hash. It then adds the folder to the DLL search path and loads
 * each .dll. Only afterwards is ResolveAssembly hooked into AssemblyResolve; it tries loaded
 * assemblies first, then the folder, and remembers names it could not find.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

internal static class NativeLibraryLoader
{
    /// <summary>
    /// Guards failedAssemblies, which ResolveAssembly may touch from several threads.
    /// </summary>
    private static object syncRoot;
    /// <summary>
    /// Assembly display names that ResolveAssembly has already failed to find, so repeated requests
    /// for them return null at once.
    /// </summary>
    private static Dictionary<string, bool> failedAssemblies;
    /// <summary>
    /// Extraction folder, set by Initialize; ResolveAssembly probes it, and the handler is hooked
    /// only after it is assigned.
    /// </summary>
    private static string tempDirectory;
    /// <summary>
    /// Resource names extracted for both bitnesses.
    /// </summary>
    private static List<string> commonFiles;
    /// <summary>
    /// The static constructor adds nothing to this list, so a 32-bit process extracts only
    /// commonFiles.
    /// </summary>
    private static List<string> x86Files;
    private static List<string> x64Files;
    /// <summary>
    /// Maps each resource name to the hash string that ComputeStreamHash must produce for its
    /// extracted file. Every name in the file lists needs an entry here, or the dictionary indexer
    /// throws KeyNotFoundException during extraction.
    /// </summary>
    private static Dictionary<string, string> fileHashes;
    /// <summary>
    /// 0 until Initialize runs, then 1; it is swapped atomically so that only the first caller
    /// extracts.
    /// </summary>
    private static int initialized;

    /// <summary>
    /// Adds a folder to the native DLL search path, so dependencies between the preloaded DLLs
    /// resolve from it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint="SetDllDirectory", SetLastError=true, CharSet=CharSet.Unicode)]
    private static extern bool SetDllDirectory(string path);

    /// <summary>
    /// Returns the previous mode, which ExtractAndPreload restores after loading.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint="SetErrorMode")]
    private static extern uint SetErrorMode(uint mode);

    [DllImport("kernel32", EntryPoint="LoadLibrary", SetLastError=true, CharSet=CharSet.Unicode)]
    private static extern IntPtr LoadLibrary(string file);

    static NativeLibraryLoader()
    {
        NativeLibraryLoader.syncRoot = new object();
        NativeLibraryLoader.failedAssemblies = new Dictionary<string, bool>();
        NativeLibraryLoader.commonFiles = new List<string>();
        NativeLibraryLoader.x86Files = new List<string>();
        NativeLibraryLoader.x64Files = new List<string>();
        NativeLibraryLoader.fileHashes = new Dictionary<string, string>();
        // Every name added to the lists below also appears here as a key with its expected hash.
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284253), StringTable.baa(1344284217));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284182), StringTable.baa(1344284365));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284346), StringTable.baa(1344284306));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284483), StringTable.baa(1344284464));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284641), StringTable.baa(1344284637));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284554), StringTable.baa(1344283772));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344283693), StringTable.baa(1344283667));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344283840), StringTable.baa(1344283839));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284012), StringTable.baa(1344283982));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344283967), StringTable.baa(1344283922));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344284099), StringTable.baa(1344284093));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344283242), StringTable.baa(1344283206));
        NativeLibraryLoader.fileHashes.Add(StringTable.baa(1344283191), StringTable.baa(1344283372));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284182));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284346));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284483));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284641));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284554));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344283693));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344283840));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284012));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344283967));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344284099));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344283242));
        NativeLibraryLoader.commonFiles.Add(StringTable.baa(1344283191));
        // The x64 list gets a single entry; Initialize places it before the common files.
        NativeLibraryLoader.x64Files.Add(StringTable.baa(1344284253));
    }

    private static string GetCultureName(CultureInfo culture)
    {
        // A null culture maps to an empty name, so neutral assemblies compare equal to other
        // neutral ones.
        if (culture == null)
        {
            return string.Empty;
        }
        return culture.Name;
    }

    private static Assembly FindLoadedAssembly(AssemblyName assemblyName)
    {
        foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
        {
            AssemblyName loadedName = loaded.GetName();
            // Matches on simple name and culture only, ignoring case and version, so any loaded
            // build with the same name satisfies the request.
            if (string.Equals(loadedName.Name, assemblyName.Name, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(NativeLibraryLoader.GetCultureName(loadedName.CultureInfo), NativeLibraryLoader.GetCultureName(assemblyName.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
            {
                return loaded;
            }
        }
        return null;
    }

    private static Assembly LoadFromDirectory(string directory, AssemblyName assemblyName)
    {
        // Example: name "Foo" with culture "de" gives "de.foo". The probes are then de.foo.dll,
        // the same name with the table extension, and both again under the x64 or x86 subfolder.
        string fileName = assemblyName.Name.ToLowerInvariant();
        if (assemblyName.CultureInfo != null && !string.IsNullOrEmpty(assemblyName.CultureInfo.Name))
        {
            fileName = assemblyName.CultureInfo.Name + "." + fileName;
        }
        string platform = (IntPtr.Size == 8) ? "x64" : "x86";
        string path = Path.Combine(directory, fileName + ".dll");
        if (File.Exists(path))
        {
            return Assembly.LoadFile(path);
        }
        path = Path.ChangeExtension(path, StringTable.baa(1344283321));
        if (File.Exists(path))
        {
            return Assembly.LoadFile(path);
        }
        path = Path.Combine(Path.Combine(directory, platform), fileName + ".dll");
        if (File.Exists(path))
        {
            return Assembly.LoadFile(path);
        }
        path = Path.ChangeExtension(path, StringTable.baa(1344283321));
        if (File.Exists(path))
        {
            return Assembly.LoadFile(path);
        }
        return null;
    }

    public static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
    {
        lock (NativeLibraryLoader.syncRoot)
        {
            // Names already recorded as failed are rejected without searching again; the lock is
            // released before the slower search below.
            if (NativeLibraryLoader.failedAssemblies.ContainsKey(args.Name))
            {
                return null;
            }
        }
        AssemblyName assemblyName = new AssemblyName(args.Name);
        Assembly assembly = NativeLibraryLoader.FindLoadedAssembly(assemblyName);
        if (assembly != null)
        {
            return assembly;
        }
        // Only the extraction folder is probed, not the application directory.
        assembly = NativeLibraryLoader.LoadFromDirectory(NativeLibraryLoader.tempDirectory, assemblyName);
        if (assembly == null)
        {
            lock (NativeLibraryLoader.syncRoot)
            {
                // The name is recorded whether or not the retargetable fallback below succeeds.
                NativeLibraryLoader.failedAssemblies[args.Name] = true;
            }
            if ((assemblyName.Flags & AssemblyNameFlags.Retargetable) != AssemblyNameFlags.None)
            {
                // A retargetable reference is handed back to the standard loader as a last resort.
                assembly = Assembly.Load(assemblyName);
            }
        }
        return assembly;
    }

    private static void EnsureDirectory(string globalDirectory)
    {
        if (!Directory.Exists(globalDirectory))
        {
            Directory.CreateDirectory(globalDirectory);
        }
    }

    private static string ResourceNameToFileName(string resourceName)
    {
        // Picks the subfolder name from pointer size: 8 bytes means a 64-bit process, and only
        // resources carrying that platform's name are routed into its subfolder.
        string name = (IntPtr.Size == 8) ? "x64" : "x86";
        string result = resourceName;
        if (resourceName.StartsWith(StringTable.baa(1344283315) + name + "."))
        {
            // Drops the first 10 characters and places the rest under the platform subfolder.
            result = Path.Combine(name, resourceName.Substring(10));
        }
        else if (resourceName.StartsWith(StringTable.baa(1344283265)))
        {
            // Other resources under the second table prefix lose their first 8 characters and go
            // straight into the extraction folder.
            result = resourceName.Substring(8);
        }
        if (result.EndsWith(StringTable.baa(1344283294)))
        {
            // Names with the compression suffix lose their last 11 characters, so the file on disk
            // carries the plain name.
            result = result.Substring(0, result.Length - 11);
        }
        return result;
    }

    private static string ComputeFileHash(string fileName)
    {
        // The share flags let other processes read, write or delete the file while it is being
        // hashed.
        using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
        {
            using (BufferedStream bufferedStream = new BufferedStream(fileStream))
            {
                return NativeLibraryLoader.ComputeStreamHash(bufferedStream);
            }
        }
    }

    private static string ComputeStreamHash(Stream stream)
    {
        using (SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
        {
            byte[] hash = sha1CryptoServiceProvider.ComputeHash(stream);
            // SHA-1 yields 20 bytes, each printed as two uppercase hex digits, giving a
            // 40-character string; byte 0x0A, for instance, becomes "0A".
            StringBuilder stringBuilder = new StringBuilder(2 * hash.Length);
            foreach (byte b in hash)
            {
                stringBuilder.AppendFormat("{0:X2}", b);
            }
            return stringBuilder.ToString();
        }
    }

    private static void CopyStream(Stream source, Stream destination)
    {
        // Example: a 200,000-byte stream is typically copied in reads of 81,920, 81,920 and 36,160
        // bytes, and a further read returning 0 ends the loop.
        byte[] buffer = new byte[81920];
        int read;
        while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
        {
            destination.Write(buffer, 0, read);
        }
    }

    private static Stream OpenResourceStream(string resourceName)
    {
        Assembly executingAssembly = Assembly.GetExecutingAssembly();
        // Resources with the compression suffix are inflated fully into memory and returned
        // rewound, so the caller gets a plain readable stream in both cases. The raw resource and
        // the Deflate stream are closed here.
        if (resourceName.EndsWith(StringTable.baa(1344283294)))
        {
            using (Stream res = executingAssembly.GetManifestResourceStream(resourceName))
            {
                using (DeflateStream deflateStream = new DeflateStream(res, CompressionMode.Decompress))
                {
                    MemoryStream memoryStream = new MemoryStream();
                    NativeLibraryLoader.CopyStream(deflateStream, memoryStream);
                    memoryStream.Position = 0L;
                    return memoryStream;
                }
            }
        }
        // Returns null if the assembly holds no resource with this name.
        return executingAssembly.GetManifestResourceStream(resourceName);
    }

    private static void ExtractAndPreload(string globalDirectory, IList<string> files, Dictionary<string, string> fileHashes)
    {
        string fileName;
        List<FileStream> lockedFiles = new List<FileStream>();
        try
        {
            // First pass: every file is made present and verified before anything is loaded.
            foreach (string resourceName in files)
            {
                fileName = NativeLibraryLoader.ResourceNameToFileName(resourceName);
                string path = Path.Combine(globalDirectory, fileName);
                // A file left by an earlier run is kept only if its hash still matches; otherwise
                // it is deleted and written anew.
                if (File.Exists(path) && NativeLibraryLoader.ComputeFileHash(path) != fileHashes[resourceName])
                {
                    File.Delete(path);
                }
                if (!File.Exists(path))
                {
                    using (Stream source = NativeLibraryLoader.OpenResourceStream(resourceName))
                    {
                        // OpenWrite does not truncate, but the file does not exist at this point,
                        // so it receives exactly the resource bytes.
                        using (FileStream destination = File.OpenWrite(path))
                        {
                            NativeLibraryLoader.CopyStream(source, destination);
                        }
                    }
                }
                // Opened read-only with FileShare.Read and kept open until the finally block, so
                // no other process can write to the file between this check and LoadLibrary.
                FileStream lockedFile = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                lockedFiles.Add(lockedFile);
                // Hashing reads the held stream itself, so the bytes verified are the bytes of the
                // file being kept open.
                if (NativeLibraryLoader.ComputeStreamHash(lockedFile) != fileHashes[resourceName])
                {
                    throw new InvalidDataException("Extracted file does not match the embedded resource: " + path);
                }
            }
            // Reached only after every file has been verified; any mismatch above has already
            // thrown.
            NativeLibraryLoader.SetDllDirectory(globalDirectory);
            // The earlier error mode is kept so that it can be restored once loading ends.
            uint previousErrorMode = NativeLibraryLoader.SetErrorMode(32771u);
            // Second pass: only names ending in .dll are loaded. LoadLibrary's return value is not
            // checked, so one DLL failing to load does not stop the others.
            foreach (string resourceName in files)
            {
                fileName = NativeLibraryLoader.ResourceNameToFileName(resourceName);
                if (fileName.EndsWith(".dll"))
                {
                    NativeLibraryLoader.LoadLibrary(Path.Combine(globalDirectory, fileName));
                }
            }
            NativeLibraryLoader.SetErrorMode(previousErrorMode);
        }
        finally
        {
            // Releases the read locks on every opened file, whether extraction succeeded or threw.
            foreach (FileStream lockedFile in lockedFiles)
            {
                lockedFile.Dispose();
            }
        }
    }

    private static void ExtractWithMutex(string executingAssemblyHash, string globalDirectory, List<string> files, Dictionary<string, string> fileHashes)
    {
        // The Global\ prefix puts the mutex in the machine-wide namespace, so processes in other
        // sessions using the same hash wait on the same lock.
        string name = "Global\\" + executingAssemblyHash;
        using (Mutex mutex = new Mutex(false, name))
        {
            bool ownsMutex = false;
            try
            {
                try
                {
                    // Waits up to 60,000 ms, one minute, for another process to finish extracting.
                    ownsMutex = mutex.WaitOne(60000, false);
                    if (!ownsMutex)
                    {
                        throw new TimeoutException("Не удается получить блокировку для распаковки сборок, так как выполняется другая программа");
                    }
                }
                catch (AbandonedMutexException)
                {
                    // An abandoned mutex still passes ownership to this thread, so extraction
                    // proceeds and the mutex is released below.
                    ownsMutex = true;
                }
                string platform = (IntPtr.Size == 8) ? "x64" : "x86";
                // Creates the platform subfolder, and the extraction folder above it, before files
                // are written into either.
                NativeLibraryLoader.EnsureDirectory(Path.Combine(globalDirectory, platform));
                NativeLibraryLoader.ExtractAndPreload(globalDirectory, files, fileHashes);
                return;
            }
            finally
            {
                if (ownsMutex)
                {
                    mutex.ReleaseMutex();
                }
            }
        }
    }

    public static void Initialize()
    {
        // Exchange returns the old value, so only the first call sees 0 and runs the body. Later
        // or concurrent calls return at once, even while the first is still extracting.
        if (Interlocked.Exchange(ref NativeLibraryLoader.initialized, 1) != 1)
        {
            // This table string names both the extraction folder and the mutex, so every copy
            // using the same value shares one folder and one lock.
            string executingAssemblyHash = StringTable.baa(1344283430);
            NativeLibraryLoader.tempDirectory = Path.Combine(
                Path.Combine(Path.GetTempPath(), "Global\\"),
                executingAssemblyHash
            );

            // Platform files come first, so in a 64-bit process the x64 entry is extracted and
            // loaded before the common files.
            List<string> platformFiles = IntPtr.Size == 8 ? NativeLibraryLoader.x64Files : NativeLibraryLoader.x86Files;
            List<string> files = new List<string>(platformFiles.Count + NativeLibraryLoader.commonFiles.Count);
            files.AddRange(platformFiles);
            files.AddRange(NativeLibraryLoader.commonFiles);
            NativeLibraryLoader.ExtractWithMutex(executingAssemblyHash, NativeLibraryLoader.tempDirectory, files, NativeLibraryLoader.fileHashes);
            // Hooked last, after tempDirectory is set and extraction has finished; if extraction
            // throws, the handler is never added.
            AppDomain.CurrentDomain.AssemblyResolve += NativeLibraryLoader.ResolveAssembly;
        }
    }
}
