/*
 * Runs as a Tekla Structures plugin that asks for no component input and, when run, passes its
 * task data, tagged with the MIDAS application name, to a Plugin whose result it returns.
 */
using System.Collections.Generic;
using Tekla.Structures.Plugins;
using Tekla.Structures.Model;
using TS_ANALYSIS_LINK_PLUGIN;
using TS_ANALYSIS_LINK_PLUGIN.Data;

namespace TS_MIDAS_PLUGIN
{
    /// <summary>
    /// MIDAS Plugin
    /// </summary>
    public class MidasPlugin : PluginBase
    {
        private TaskData taskData = new TaskData();
        private Model model = new Model();

        public MidasPlugin(TaskData taskData)
        {
            this.taskData = taskData;
            this.taskData.AnalysisApplicationName = "TS_MIDAS_PLUGIN";
        }

        public override List<InputDefinition> DefineInput()
        {
            var input = new List<InputDefinition>();
            // No component input required for MIDAS
            return input;
        }

        public override bool Run(List<InputDefinition> input)
        {
            // Each run builds a new Plugin from the stored task data.
            var plugin = new Plugin(taskData);
            return plugin.Run();
        }
    }
}
