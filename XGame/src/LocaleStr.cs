/// <summary>
/// Ids of the start-up texts, read before the config bundle is loaded, so they come from the
/// streaming-assets Local/Local*.txt files.
/// </summary>
public static class LocaleStr
{
    public const int connecting_server__ID = 3001;
    public const int checking_new_version__ID = 3002;
    public const int failed_to_connect_server__ID = 3003;
    public const int all_resources_are_valid__ID = 3004;
    public const int update_version_progress__ID = 3005;
    public const int name_not_available__ID = 3006;
}
