/*
 * Declares only a parameterless constructor; instances carry no state.
 */
using Tekla.Structures.Analysis;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class LoadCase
    {
        public LoadCase() { }
    }
}
