/// <summary>
/// Named language-line ids (the numbers of the Local/Local*.txt and D_Lan rows).
/// </summary>
public enum ELang
{
    TABLEMENU_1 = 2001,
    TABLEMENU_2 = 2002,
    TABLEMENU_3 = 2003,
    TABLEMENU_4 = 2004,
    TABLETIPS_8 = 2108,
    TABLETIPS_9 = 2109,
}
