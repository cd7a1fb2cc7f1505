/*
 * Four export formats, with implicit values ND 0 through TSM 3.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public enum ExportFormatEnum
    {
        ND, MGT, MCT, TSM,
    }
}
