/*
 * Holds the plugin ID, name and version; the ID also names Plugin's Harmony instance.
 */
namespace LethalCompanyMod
{
    internal static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "com.example.BladePack";
        public const string PLUGIN_NAME = "BladePack";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
