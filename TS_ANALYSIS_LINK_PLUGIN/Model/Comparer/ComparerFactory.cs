/*
 * Builds a new ModelComparer bound to the given model handler on each call.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model.Comparer
{
    public static class ComparerFactory
    {
        public static ModelComparer GetComparer(ModelHandler modelHandler)
        {
            return new ModelComparer(modelHandler);
        }
    }
}
