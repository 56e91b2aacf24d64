namespace GooglePlayGames
{
    /// <summary>
    /// Encapsulates the current plugin version in a way that can be referenced programmatically.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version of the plugin, expressed as a string.
        /// </summary>
        public const string VersionString = "0.9.01";

        /// <summary>
        /// The version of the plugin, expressed as an integer in the form YYWW. For example, 1205
        /// stands for "Week 05 of 2012".
        /// </summary>
        public const int VersionInt = 2305;

        /// <summary>
        /// The minimum version of GmsCore which is compatible with this plugin.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4323030L;
    }
}
