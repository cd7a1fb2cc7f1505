using System;
using System.IO;
using System.Windows.Forms;
using Example;
using TS_ANALYSIS_LINK_PLUGIN.Data;
using Xunit;

namespace Tests
{
    [Collection("Plug-in")]
    public class MidasExportTests
    {
        public MidasExportTests() { Settings.Load(); }

        public static string NewModel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ts-link-" + Guid.NewGuid().ToString("N"));
            ExampleModel.Fill(folder);
            return folder;
        }

        public static Dialogs Answer(bool gen = true, bool loads = true, bool rigidLinks = true)
        {
            return new Dialogs()
                .On("SelectionForm", f => { Dialogs.Check(f, gen ? "radioButtonGen" : "radioButtonCivil", true); Dialogs.Click(f, "buttonContinue"); })
                .On("ChoiceForm", f => { Dialogs.Check(f, "checkBoxLoads", loads); Dialogs.Check(f, "checkBoxRigidLink", rigidLinks); Dialogs.Check(f, "checkBoxPlates", true); Dialogs.Click(f, "buttonContinue"); });
        }

        public static bool Run(string application, string task)
        {
            TaskData taskData = new TaskData { Task = task, AnalysisModelName = ExampleModel.AnalysisModelName };
            var plugin = Program.CreatePlugin(application, taskData);
            return plugin.Run(plugin.DefineInput());
        }

        [Fact]
        public void ExportWritesTheModelToMgt()
        {
            string folder = NewModel();
            using (Dialogs dialogs = Answer())
            {
                Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
                string file = Path.Combine(folder, "Analysis", ExampleModel.AnalysisModelName, ExampleModel.AnalysisModelName + ".mgt");
                string text = File.ReadAllText(file);
                Console.WriteLine(text);
                Console.WriteLine(string.Join("|", dialogs.Seen) + " // " + string.Join("|", dialogs.Messages));
            }
        }
    }
}
