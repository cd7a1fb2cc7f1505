/*
 * Input read by Plugin.Run. The three fields marked StructuresField are bound from plugin
 * attributes, while AnalysisApplicationName has no attribute and must be assigned in code.
 */
using Tekla.Structures;
using Tekla.Structures.Plugins;

namespace TS_ANALYSIS_LINK_PLUGIN.Data
{
    public class TaskData
    {
        #region Fields

        /// <summary>
        /// Text parsed as an integer and matched against Plugin.TaskEnum.
        /// </summary>
        [StructuresField("Task")]
        public string Task;

        public string AnalysisApplicationName;

        [StructuresField("AnalysisModelName")]
        public string AnalysisModelName;

        [StructuresField("Filename")]
        public string Filename;

        #endregion
    }
}
