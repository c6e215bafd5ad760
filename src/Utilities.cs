using System.Globalization;

public static class Utilities
{
    static readonly string[] Suffixes = { "", "K", "M", "B", "T" };

    /// <summary>Shortens a coin amount, e.g. 1500 gives "1.5K" and 1234567 "1.23M".</summary>
    public static string NiceFormatCPS(double value, int decimals)
    {
        int suffix = 0;
        while (value >= 1000 && suffix < Suffixes.Length - 1)
        {
            value /= 1000;
            suffix++;
        }
        return value.ToString("0." + new string('#', decimals), CultureInfo.InvariantCulture) + Suffixes[suffix];
    }
}
