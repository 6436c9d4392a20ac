using UnityEngine;

/// <summary>
/// A player's country (its D_Country short name) as flag and name.
/// </summary>
public static class CountrySystem
{
    public static Sprite GetCountryFlagIcon(string country)
    {
        D_Country row = string.IsNullOrEmpty(country) ? null : D_Country.Find(country);
        if (row == null) return null;
        var atlas = GameApp.Gui.FlagAtlas;
        return atlas != null ? atlas.GetSprite(row.Icon) : null;
    }

    /// <summary>
    /// The language line of the country's name; the short name itself for an unknown country.
    /// </summary>
    public static string GetCountryName(string country)
    {
        D_Country row = string.IsNullOrEmpty(country) ? null : D_Country.Find(country);
        return row != null ? XLocale.Lan(row.Name) : (country ?? string.Empty);
    }
}
