/*
 * Tekla plug-in entry point for ModeSt: it asks for no component input, tags the TaskData it is
 * given with the application name "TS_MODEST_PLUGIN", and on each Run passes that TaskData to a
 * new Plugin and returns that Plugin's result.
 */
using System.Collections.Generic;
using Tekla.Structures.Plugins;
using TS_ANALYSIS_LINK_PLUGIN;
using TS_ANALYSIS_LINK_PLUGIN.Data;

namespace TS_MODEST_PLUGIN
{
    /// <summary>
    /// ModeSt Plugin
    /// </summary>
    public class ModestPlugin : PluginBase
    {
        private TaskData taskData = new TaskData();

        public ModestPlugin(TaskData taskData)
        {
            this.taskData = taskData;
            this.taskData.AnalysisApplicationName = "TS_MODEST_PLUGIN";
        }

        public override List<InputDefinition> DefineInput()
        {
            var input = new List<InputDefinition>();
            // No component input required for ModeSt
            return input;
        }

        public override bool Run(List<InputDefinition> input)
        {
            var plugin = new Plugin(taskData);
            return plugin.Run();
        }
    }
}
