/*
 * Round-trips a small model through the TS_MODEST_PLUGIN. The plug-in is run with argument "1" to
 * write a .tsm text file, and the first test checks that file's node, element, section and
 * material lines. The second test edits the exported file and runs the plug-in with "6". It then
 * checks the changed profiles and the status user properties in the model.
 */
using System.IO;
using Example;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;

namespace Tests
{
    [Collection("Plug-in")]
    public class ModestTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so settings are reloaded before every test.
        /// </summary>
        public ModestTests() { Settings.Load(); }

        private static string Export()
        {
            string folder = MidasExportTests.NewModel();
            // Object 3 gets an external GUID before export so its element line ends in [EXT-3].
            new Model().SelectModelObject(new Identifier(3)).SetUserProperty("EXTERNAL_GUID", "EXT-3");
            using (MidasExportTests.Answer()) Assert.True(MidasExportTests.Run("TS_MODEST_PLUGIN", "1"));
            return MidasExportTests.ResultFile(folder, ".tsm");
        }

        private static string Property(int id, string name)
        {
            string value = null;
            new Model().SelectModelObject(new Identifier(id)).GetUserProperty(name, ref value);
            return value;
        }

        [Fact]
        public void ExportWritesTheModelToTsm()
        {
            // Line endings are normalised so the expected "\n" strings match whichever newline the
            // file uses.
            string text = File.ReadAllText(Export()).Replace("\r\n", "\n");
            Assert.Contains("*NODE\n\t1, 0 , 0 , 0 ; Tekla ID: 1\n", text);
            Assert.Contains("\t5, 6000 , 5000 , 4000 ; Tekla ID: 5\n", text);
            Assert.Contains("*ELEMENT\n\t1\t,BEAM\t,1\t,1\t,1\t,3\t,0\t; [1]\t; [", text);
            Assert.Contains("\t3\t,BEAM\t,1\t,2\t,3\t,4\t,0\t; [3]\t; [EXT-3]\n", text);
            // Section-type 2 is the slab: the 200 in this line becomes part 4's profile "250" once
            // the import test edits it.
            Assert.Contains("*BIDI\n\t10001\n\t1\n\t3,4\n\t4,5\n\t5,6\n\t6,3\n*FINE\n", text);
            Assert.Contains("*TIPO\n\t1,2,200\n", text);
            Assert.Contains("\t1,\tSTEEL,\tS355,", text);
            Assert.Contains("\t2,\tCONC,\tC30/37,", text);
            Assert.Contains("1,\tDBUSER,\tHE300A,", text);
            Assert.Contains("2,\tDBUSER,\tIPE300,", text);
        }

        [Fact]
        public void ImportAppliesAnEditedTsm()
        {
            string file = Export();
            // ModeSt: IPE360 on element 3, 250 mm for the slab's thickness, a new beam 4 from node 4 to node 5
            File.WriteAllText(file, File.ReadAllText(file).Replace("\t3\t,BEAM\t,1\t,2\t", "\t3\t,BEAM\t,1\t,3\t").Replace("\t1,2,200", "\t1,2,250")
                .Replace("*BIDI", "\t4\t,BEAM\t,1\t,2\t,4\t,5\t,0\t; [0]\t; [NEW-4]\n*BIDI")
                .Replace("*ELASTICLINK", "3,\tDBUSER,\tIPE360,\tCC,\t1,\t0,\t0,\t0,\t0,\t0,\tYES,\tNO,\tH,\t1,\tEN,\tIPE360\n*ELASTICLINK"));
            // All dialogs are accepted automatically, and Seen records their order.
            using (Dialogs dialogs = MidasImportTests.AcceptAll(MidasExportTests.Answer()))
            {
                Assert.True(MidasExportTests.Run("TS_MODEST_PLUGIN", "6"));
                Assert.Equal(new[] { "ChoiceForm", "AggregatedResultForm", "MessageBoxForm" }, dialogs.Seen);
            }

            Assert.Equal("IPE360", MidasImportTests.PartById(3).Profile.ProfileString);
            Assert.Equal("Modified", Property(3, "TS-ModeSt_status"));
            // Untouched element 1 keeps an empty status, so only changed or added parts are
            // marked.
            Assert.Equal("", Property(1, "TS-ModeSt_status"));
            Assert.Equal("250", MidasImportTests.PartById(4).Profile.ProfileString);
            Part added = null;
            ModelObjectEnumerator parts = new Model().GetModelObjectSelector().GetAllObjects();
            // The added part's ID is unknown, so every object is scanned for the NEW-4 GUID.
            while (parts.MoveNext())
                if (Property(((ModelObject)parts.Current).Identifier.ID, "EXTERNAL_GUID") == "NEW-4") added = (Part)parts.Current;
            Assert.Equal("IPE300", added.Profile.ProfileString);
            Assert.Equal("New", Property(added.Identifier.ID, "TS-ModeSt_status"));
        }
    }
}
