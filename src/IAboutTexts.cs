/// <summary>
/// Exposes two read-only strings, a special-thanks text and a license text.
/// </summary>
public interface IAboutTexts
{
    string SpecialThanksStr { get; }

    string LicenseStr { get; }
}
