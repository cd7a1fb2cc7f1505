/*
 * Maps an analysis application name to an export format and a display name, and maps an export
 * format to its file extension and a boolean flag. Unknown inputs fall back to ND, a placeholder
 * name, an empty extension or false.
 */
using System;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using TS_ANALYSIS_LINK_PLUGIN.View;

namespace TS_ANALYSIS_LINK_PLUGIN.Handler
{
    public static class ExportFormatHandler
    {
        /// <summary>
        /// For the Midas name the user picks in a modal SelectionForm, where GenSelected true gives
        /// MGT and otherwise MCT; the form is disposed before returning.
        /// </summary>
        public static ExportFormatEnum ManageExportFormat(String analysisApplicationName)
        {
            var exportFormat = ExportFormatEnum.ND;
            switch (analysisApplicationName)
            {
                case "TS_MODEST_PLUGIN":
                    exportFormat = ExportFormatEnum.TSM;
                    break;
                case "TS_MIDAS_PLUGIN":
                    var selectionForm = new SelectionForm(analysisApplicationName);
                    selectionForm.ShowDialog();
                    exportFormat = selectionForm.GenSelected ? ExportFormatEnum.MGT : ExportFormatEnum.MCT;
                    selectionForm.Dispose();
                    break;
                default:
                    exportFormat = ExportFormatEnum.ND;
                    break;
            }
            return exportFormat;
        }

        public static String GetApplicationFriendlyName(String analysisApplicationName)
        {
            switch (analysisApplicationName)
            {
                case "TS_MODEST_PLUGIN":
                    return "Tekla Structures-Modest Link";
                case "TS_MIDAS_PLUGIN":
                    return "Tekla Structures-Midas Link";
                default:
                    return "Name not available";
            }
        }

        /// <summary>
        /// ND and any unlisted value give an empty string, so a caller appending it gets a name
        /// with no extension.
        /// </summary>
        public static String GetFileExtension(ExportFormatEnum exportFormat)
        {
            switch (exportFormat)
            {
                case ExportFormatEnum.MCT:
                    return ".mct";
                case ExportFormatEnum.MGT:
                    return ".mgt";
                case ExportFormatEnum.TSM:
                    return ".tsm";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Only TSM returns true; both Midas formats and ND return false.
        /// </summary>
        public static bool CheckIfDistinctThicknessByMaterial(ExportFormatEnum exportFormat)
        {
            switch (exportFormat)
            {
                case ExportFormatEnum.MCT:
                case ExportFormatEnum.MGT:
                    return false;
                case ExportFormatEnum.TSM:
                    return true;
                default:
                    return false;
            }
        }
    }
}
