/*
 * Two log categories: GENERIC (0, also the default) and INCOMPATIBLE_CONSTRAINTS (1).
 */
using System.Collections.Concurrent;

namespace TS_ANALYSIS_LINK_PLUGIN.Util
{
    public enum LogCategoryEnum
    {
        GENERIC, INCOMPATIBLE_CONSTRAINTS
    }
}
