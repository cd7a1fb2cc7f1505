/*
 * Contract with a single Export method that takes a folder path and returns nothing.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model.Exporter
{
    public interface IResultFileExporter
    {
        void Export(string folder);
    }
}
