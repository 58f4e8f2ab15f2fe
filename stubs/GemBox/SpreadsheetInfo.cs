// Stand-in for the GemBox.Spreadsheet licence call (SpreadsheetInfo.SetLicense).
namespace GemBox.Spreadsheet;

public static class SpreadsheetInfo
{
    public static string LicenseKey { get; private set; }

    // Stores the key as the real library does; no key is made and nothing is checked.
    public static void SetLicense(string licenseKey)
    {
        LicenseKey = licenseKey;
    }
}
