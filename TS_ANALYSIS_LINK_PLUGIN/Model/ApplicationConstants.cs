/*
 * String constants in two pairs, each pairing a status property name with a plugin name, one pair
 * per plugin.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public static class ApplicationConstants
    {
        public const string TsMidasStatusPropertyName = "TS-MIDAS_status";
        public const string MidasPluginName = "TS_MIDAS_PLUGIN";
        public const string TsModestStatusPropertyName = "TS-ModeSt_status";
        public const string ModestPluginName = "TS_MODEST_PLUGIN";
    }
}
