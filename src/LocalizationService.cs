/*
 * Builds the list of available UI languages and serves translated strings by key. The constructor
 * reads language packs stored as byte arrays in an embedded resource set. It then merges in
 * language files found beside the entry assembly; such a file replaces the embedded pack with the
 * same primary value unless it is in the default language. The sorted packs feed Languages,
 * preceded by one extra entry that SetLanguage maps to the system UI language. Lookups go to the
 * selected pack and fall back to the default one. Every language switch raises an empty-name
 * PropertyChanged, so bound views re-read all their strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

public sealed partial class LocalizationService : ILocalizer, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// All loaded language packs, kept sorted by primary value once construction ends.
    /// </summary>
    private readonly List<LanguageResource> managerArray;
    /// <summary>
    /// The pack that lookups try first; it may be null after SetLanguage receives a name that no
    /// pack has.
    /// </summary>
    private LanguageResource selectedResourceManager;
    /// <summary>
    /// The pack whose primary value equals the table's default language; lookups fall back to it.
    /// </summary>
    private LanguageResource defaultResourceManager;
    /// <summary>
    /// Display list: a leading system-language entry, then one primary value per pack, in
    /// managerArray order.
    /// </summary>
    private readonly List<string> languages;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

    public LocalizationService()
    {
        this.managerArray = new List<LanguageResource>();
        // Resource set for the current UI culture; the two true flags create it if needed and let
        // the manager fall back to parent cultures. Every entry's value is cast to byte[], so an
        // entry of any other type throws here.
        ResourceSet resourceSet = Resources2.GetResourceManager().GetResourceSet(CultureInfo.CurrentUICulture, true, true);
        foreach (DictionaryEntry entry in resourceSet)
        {
            this.managerArray.Add(new LanguageResource((byte[])entry.Value));
        }
        // The selector delegate is created on first use and cached in a static field, so later
        // instances reuse it.
        this.managerArray = this.managerArray.OrderBy(DelegateCache.orderSelector ?? (DelegateCache.orderSelector = DelegateCache.Instance.GetOrderKey)).ToList();

        // External packs are searched for only in the entry assembly's own directory, not in
        // subfolders, using a file pattern from the string table.
        string directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        if (directory != null)
        {
            foreach (string file in Directory.EnumerateFiles(directory, StringTable.baa(1344283106)))
            {
                // Any failure while reading or parsing one file is swallowed, so that file is
                // skipped and the remaining files still load.
                try
                {
                    ExternalLanguageHolder holder = new ExternalLanguageHolder();
                    holder.language = new LanguageResource(File.ReadAllBytes(file));
                    // A file in the default language is added next to the embedded default rather
                    // than replacing it. Any other language first evicts every embedded pack with
                    // the same primary value.
                    if (holder.language.GetPrimaryValue() != StringTable.baa(1344282900))
                    {
                        this.managerArray.RemoveAll(holder.IsSameLanguage);
                    }
                    // The file is read a second time to create the pack that is kept; the first
                    // instance served only the comparison.
                    this.managerArray.Add(new LanguageResource(File.ReadAllBytes(file)));
                }
                catch (Exception)
                {
                }
            }
        }
        // Sorted again because the external packs were appended at the end.
        this.managerArray = this.managerArray.OrderBy(DelegateCache.sortSelector ?? (DelegateCache.sortSelector = DelegateCache.Instance.GetSortKey)).ToList();
        // This leading entry is the name that SetLanguage treats as "follow the system language".
        this.languages = new List<string>() { StringTable.baa(1344283121) };
        foreach (LanguageResource resource in this.managerArray)
        {
            this.Languages.Add(resource.GetPrimaryValue());
        }
        // Find returns null when no pack carries the default primary value, and then the indexer's
        // fallback has no pack to use.
        this.defaultResourceManager = this.managerArray.Find(DelegateCache.defaultLanguagePredicate ?? (DelegateCache.defaultLanguagePredicate = DelegateCache.Instance.IsDefaultLanguage));
        this.selectedResourceManager = this.defaultResourceManager;
    }

    public List<string> Languages => this.languages;

    public void SetLanguage(string language)
    {
        LanguageSelector selector = new LanguageSelector();
        selector.languageName = language;
        // For the system-language entry, the pack matching CurrentUICulture's two-letter ISO name
        // is chosen, or the default if none matches. Under a de-DE UI culture, for example, the
        // name compared is "de".
        if (selector.languageName == StringTable.baa(1344283121))
        {
            LanguageResource neutral = this.managerArray.Find(DelegateCache.neutralLanguagePredicate ?? (DelegateCache.neutralLanguagePredicate = DelegateCache.Instance.IsSystemLanguage));
            this.selectedResourceManager = neutral ?? this.defaultResourceManager;
            this.RaisePropertyChanged(string.Empty);
            return;
        }
        // Any other name selects the first pack with that exact primary value; if none matches,
        // the selection becomes null.
        this.selectedResourceManager = this.managerArray.Find(selector.HasSelectedName);
        // The empty name tells all listeners that every translated property may have changed.
        this.RaisePropertyChanged(string.Empty);
    }

    public string this[string key]
    {
        get
        {
            try
            {
                // Any exception from this lookup, such as the one a null selected pack causes, is
                // answered from the default pack. If that lookup also throws, the exception
                // reaches the caller.
                return this.selectedResourceManager.GetProperties()[key];
            }
            catch (Exception)
            {
                return this.defaultResourceManager.GetProperties()[key];
            }
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        // Lock-free subscription: the CompareExchange is retried until no concurrent add or remove
        // has slipped in between.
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
        // Reads the handler once, so a concurrent unsubscribe cannot null it in the middle of the
        // call.
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
        if (propertyChangedEventHandler == null)
        {
            return;
        }
        propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    [Serializable]
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Static delegate caches: each is created on first use and then shared by every
        /// LocalizationService instance.
        /// </summary>
        public static Func<LanguageResource, string> orderSelector;
        public static Func<LanguageResource, string> sortSelector;
        public static Predicate<LanguageResource> defaultLanguagePredicate;
        public static Predicate<LanguageResource> neutralLanguagePredicate;
        /// <summary>
        /// Single target object for the cached delegates; it holds no state.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        /// <summary>Languages are listed in the order of their names.</summary>
        internal string GetOrderKey(LanguageResource x) => x.GetPrimaryValue();

        /// <summary>
        /// Same key as GetOrderKey; it is used for the re-sort after the external files are merged.
        /// </summary>
        internal string GetSortKey(LanguageResource x) => x.GetPrimaryValue();

        /// <summary>The default language is the one that an external file may not replace.</summary>
        internal bool IsDefaultLanguage(LanguageResource x) => x.GetPrimaryValue() == StringTable.baa(1344282900);

        /// <summary>The neutral choice follows the system's user interface language.</summary>
        internal bool IsSystemLanguage(LanguageResource x) => x.GetPrimaryValue() == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }

    private sealed partial class ExternalLanguageHolder
    {
        /// <summary>
        /// The pack loaded from the external file currently being merged, which IsSameLanguage
        /// compares against.
        /// </summary>
        public LanguageResource language;

        internal bool IsSameLanguage(LanguageResource x) => x.GetPrimaryValue() == this.language.GetPrimaryValue();
    }

    private sealed partial class LanguageSelector
    {
        /// <summary>
        /// The name requested in SetLanguage; the comparison is exact and case-sensitive.
        /// </summary>
        public string languageName;

        internal bool HasSelectedName(LanguageResource x) => x.GetPrimaryValue() == this.languageName;
    }
}
