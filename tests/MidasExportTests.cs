using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Example;
using TS_ANALYSIS_LINK_PLUGIN.Data;
using Xunit;

namespace Tests
{
    [Collection("Plug-in")]
    public class MidasExportTests
    {
        public MidasExportTests() { Settings.Load(); }

        public static string NewModel(bool useModelMerge = false)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ts-link-" + Guid.NewGuid().ToString("N"));
            ExampleModel.Fill(folder, useModelMerge);
            return folder;
        }

        public static Dialogs Answer(bool gen = true, bool loads = true, bool rigidLinks = true, bool offsets = false)
        {
            return new Dialogs()
                .On("SelectionForm", f => { Dialogs.Check(f, gen ? "radioButtonGen" : "radioButtonCivil", true); Dialogs.Click(f, "buttonContinue"); })
                .On("ChoiceForm", f => { Dialogs.Check(f, "checkBoxLoads", loads); Dialogs.Check(f, "checkBoxRigidLink", rigidLinks); Dialogs.Check(f, "checkBoxPlates", true); Dialogs.Check(f, "checkBoxOffset", offsets); Dialogs.Click(f, "buttonContinue"); });
        }

        public static bool Run(string application, string task)
        {
            TaskData taskData = new TaskData { Task = task, AnalysisModelName = ExampleModel.AnalysisModelName };
            var plugin = Program.CreatePlugin(application, taskData);
            return plugin.Run(plugin.DefineInput());
        }

        public static string ResultFile(string folder, string extension = ".mgt")
        {
            return Path.Combine(folder, "Analysis", ExampleModel.AnalysisModelName, ExampleModel.AnalysisModelName + extension);
        }

        [Fact]
        public void ExportWritesTheModelToMgt()
        {
            string folder = NewModel();
            using (Dialogs dialogs = Answer())
            {
                Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
                Assert.Equal(new[] { "SelectionForm", "ChoiceForm", "MessageBoxForm" }, dialogs.Seen);
                Assert.Equal("Operation completed.", dialogs.Messages[0]);
            }
            string text = File.ReadAllText(ResultFile(folder)).Replace("\t", " ");
            Assert.Matches(@"\*NODE\s+1, 0 , 0 , 0 ;[^*]+6, 0 , 5000 , 4000 ;", text);
            Assert.Matches(@"3\s+,BEAM\s+,1\s+,2\s+,3\s+,4\s+,0", text);
            Assert.Matches(@"10001,\s+PLATE,\s+2,\s+1,\s+3,\s+4,\s+5,\s+6", text);
            Assert.Matches(@"1,\s+STEEL,\s+S355,.*EN05\(S\)", text);
            Assert.Matches(@"1,\s+DBUSER,\s+HE300A,", text);
            Assert.Matches(@"\*CONSTRAINT\s+1,\s+111111,", text);
            Assert.Matches(@"3\s+,\s+NO,\s+000010,", text);
            Assert.Matches(@"\*BEAMLOAD\s+3,\s+BEAM,\s+UNILOAD,\s+LZ,", text);
            Assert.Matches(@"\*CONLOAD\s+4,\s+0,\s+0,\s+-5000,", text);
            Assert.Matches(@"\*ELASTICLINK\s+\d+,\s+5,\s+6,\s+RIGID", text);
            Assert.True(File.Exists(Path.Combine(folder, "Analysis", ExampleModel.AnalysisModelName, "TS_MIDAS_PLUGIN.log")));
        }

        [Fact]
        public void BeamEndsStandingOffTheirNodesAreWrittenAsOffsetsWhenTicked()
        {
            string folder = NewModel();
            Beam beam = new Beam { Identifier = new Identifier(3) };
            beam.Select();
            beam.StartPoint = new Point(150, 0, 4000);
            beam.EndPoint = new Point(5850, 0, 4000);
            beam.Modify();
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            Assert.DoesNotContain("*OFFSET", File.ReadAllText(ResultFile(folder)));
            using (Answer(offsets: true)) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            string text = File.ReadAllText(ResultFile(folder)).Replace("\t", " ");
            Assert.Matches(@"\*OFFSET\s+3, GLOBAL, 150, 0, 0, -150, 0, 0,", text);
        }

        [Fact]
        public void ExportWithMergeKeepsWhatTheAnalysisProgramAdded()
        {
            string folder = NewModel(true);
            string file = ResultFile(folder);
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            File.WriteAllText(file, File.ReadAllText(file).Replace("*ENDDATA", "*LOADCOMB\n   NAME=ULS, GEN, ACTIVE, 0, 0, , 0, 0\n        ST, LIVE, 1.5\n*ENDDATA"));
            using (Answer()) Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
            string text = File.ReadAllText(file);
            Assert.StartsWith("; MERGE active", text);
            Assert.Contains("NAME=ULS, GEN", text);
            Assert.Single(Regex.Matches(text, @"\*NODE"));
            Assert.Single(Regex.Matches(text, @"\*ENDDATA"));
        }

        [Fact]
        public void RigidLinkToANodeOutsideTheModelIsListedInTheExportErrors()
        {
            string folder = NewModel();
            AnalysisNode outside = new AnalysisNode { Label = new AnalysisLabel(99) };
            new AnalysisNodeLink { AnalysisModelName = ExampleModel.AnalysisModelName, StartNode = outside, EndNode = outside }.Insert();
            List<string> errors = new List<string>();
            using (Dialogs dialogs = Answer().On("LogForm", f =>
            {
                foreach (object item in ((ListBox)f.Controls.Find("listBoxMessages", true)[0]).Items) errors.Add(item.ToString());
                Dialogs.Click(f, "buttonClose");
            }))
            {
                Assert.True(Run("TS_MIDAS_PLUGIN", "1"));
                Assert.Contains("LogForm", dialogs.Seen);
            }
            Assert.Matches(@"^Rigid link \d+ skipped: start node not found\.$", errors[0]);
            Assert.Matches(@"^Rigid link \d+ skipped: end node not found\.$", errors[1]);
            Assert.Single(Regex.Matches(File.ReadAllText(ResultFile(folder)), @"RIGID"));
        }

        [Fact]
        public void MissingMaterialMappingFileStopsTheRun()
        {
            string folder = NewModel();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Tekla\Structures\Plugins\AnalysisDotNet\TS_MIDAS_PLUGIN", true))
            using (Dialogs dialogs = Answer())
            {
                object mapping = key.GetValue("MaterialMappingFile");
                key.SetValue("MaterialMappingFile", "001_TSANALYSISLINKPLUGIN/settings/NoSuchFile.txt");
                try
                {
                    Assert.False(Run("TS_MIDAS_PLUGIN", "1"));
                }
                finally
                {
                    key.SetValue("MaterialMappingFile", mapping);
                }
                Assert.Equal(new[] { "Material mapping file not found. Aborting" }, dialogs.Messages);
            }
            Assert.False(File.Exists(ResultFile(folder)));
        }
    }
}
