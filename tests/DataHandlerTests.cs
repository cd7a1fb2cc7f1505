/*
 * Checks DataHandler's export end to end. With the console redirected and message boxes closed by
 * Dialogs, it opens the application once, exports the example model twice, and closes. Between the
 * two exports the model is refilled. The test then checks the .mgt file written under the
 * repository root and the captured console text. DataHandler is driven through static members,
 * with AnalysisModel set before OpenApplication.
 */
using System;
using System.IO;
using Example;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using TS_ANALYSIS_LINK_PLUGIN.Handler;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one at a time. These tests share the console, the current
    /// folder and the open forms.
    /// </summary>
    [Collection("Plug-in")]
    public class DataHandlerTests
    {
        /// <summary>
        /// Calling the empty Load runs Settings' static constructor before the test body.
        /// </summary>
        public DataHandlerTests() { Settings.Load(); }

        [Fact]
        public void ExportListsNodesAndMembersWithTheirNodes()
        {
            MidasExportTests.NewModel();
            string file = Path.Combine(Settings.Root, ExampleModel.AnalysisModelName + ".mgt");
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    DataHandler.AnalysisModel = new AnalysisModel { AnalysisModelName = ExampleModel.AnalysisModelName };
                    DataHandler.OpenApplication();
                    // a second export in the same session, of a model filled anew
                    for (int export = 0; export < 2; export++)
                    {
                        // On the second pass, the model is filled anew while DataHandler stays
                        // open from the first.
                        if (export > 0) MidasExportTests.NewModel();
                        new Model().SelectModelObject(new Identifier(4)).ReportProperties["PROFILE_TYPE"] = "B"; // the slab
                        DataHandler.Export(new ModelHandler("TS_MIDAS_PLUGIN", ExampleModel.AnalysisModelName));
                    }
                    DataHandler.CloseApplication();
                    // Expects one "export" message box per export.
                    Assert.Equal(new[] { "export", "export" }, dialogs.Messages);
                }
                string text = File.ReadAllText(file);
                for (int label = 1; label <= 6; label++) Assert.Matches(@"(?m)^node id:\d+ " + label + " ", text);
                // Member ids follow the bar labels from ExampleModel.Fill: 1 runs from node 1 to
                // 3, 2 from 2 to 4, and 3 from 3 to 4. The \r? allows Windows line ends.
                Assert.Matches(@"(?m)^member id:1 .* snode 1 eNode 3\r?$", text);
                Assert.Matches(@"(?m)^member id:2 .* snode 2 eNode 4\r?$", text);
                Assert.Matches(@"(?m)^member id:3 .* snode 3 eNode 4\r?$", text);
                Assert.Contains("la parte 4 è una piastra", printed.ToString());
            }
            finally
            {
                // Runs even when an assertion fails, so later tests write to the real console and
                // find no stale file.
                Console.SetOut(console);
                File.Delete(file);
            }
        }
    }
}
