/*
 * Picks the result-file parser by export format: TSM gets the Modest parser, and every other
 * format gets the Midas parser.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model.Parser
{
    public static class ParserFactory
    {
        //2 parser, midas e modest
        public static IResultFileParser GetParser(ModelHandler modelHandler)
        {
            if (modelHandler.ExportFormat == ExportFormatEnum.TSM)
                return new ModestResultFileParser(modelHandler);
            else
                return new MidasResultFileParser(modelHandler);
        }
    }
}
