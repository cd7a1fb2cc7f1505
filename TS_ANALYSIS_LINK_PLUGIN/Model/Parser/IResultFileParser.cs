/*
 * Contract for turning the file at a given path, together with a ModelHandler, into an
 * AnalysisDesignModel.
 */
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.Parser
{
    public interface IResultFileParser
    {
        AnalysisDesignModel ParseResultFile(string path, ModelHandler modelHandler);
    }
}
