/*
 * Picks the result-file exporter from the model handler's export format: TSM gets the Modest
 * exporter, and every other format falls back to the Midas exporter.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model.Exporter
{
    public static class ExporterFactory
    {
        //C'era 2 exporter, midas e modest
        public static IResultFileExporter GetExporter(ModelHandler modelHandler)
        {

            if (modelHandler.ExportFormat == ExportFormatEnum.TSM)
                return new ModestResultFileExporter(modelHandler);
            else
                return new MidasResultFileExporter(modelHandler);

            
        }
    }
}
