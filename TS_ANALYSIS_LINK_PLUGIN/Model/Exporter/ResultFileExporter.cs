/*
 * Writes a keyword-based input file for an analysis program from the analysis model held by a
 * ModelHandler. Export first runs the Set methods, which copy model nodes, materials, members,
 * sections, rigid links, plates, loads and releases into protected collections. It then runs the
 * Print methods, which turn those collections into blocks such as *NODE, *ELEMENT, *MATERIAL and
 * *SECTION in a fixed order ending with *ENDDATA. The Print methods only read what the Set phase
 * collected, and PrintNodes keeps only nodes that members, plates or contour beams marked as used.
 * When merging, PruneResultFile saves the old blocks that are not regenerated, and AppendOldFile
 * writes them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;
using TS_ANALYSIS_LINK_PLUGIN.Model.MaterialManagement;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using System.IO;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;
using TS_ANALYSIS_LINK_PLUGIN.View;
using TS_ANALYSIS_LINK_PLUGIN.Handler;
using Tekla.Structures.Analysis;
using Point = Tekla.Structures.Geometry3d.Point;
namespace TS_ANALYSIS_LINK_PLUGIN.Model.Exporter
{
    /// <summary>
    /// Abstract base for exporters that keeps all collection state in protected fields, so derived
    /// exporters can override the virtual SetPlate, PrintMembers and PrintPlateThickness and still
    /// reuse the rest of the pipeline. Within this class, Export re-creates only nodeToExport,
    /// materialToExport, undefinedMaterialsExported and exportErrorMessages. The constructor
    /// creates every other collection once, and those collections are filled by the Set methods and
    /// read by the Print methods.
    /// </summary>
    public abstract class ResultFileExporter : IResultFileExporter
    {
        //## GENERAL ##
        protected ModelHandler modelHandler;
        /// <summary>
        /// SetPlates leaves out any plate whose material name equals this value, so such a plate
        /// gets neither a plate row nor contour beams.
        /// </summary>
        protected const string RIGID_LINK_MATERIAL_NAME = "RigidLink";
        protected List<Section> sectionsRecognized;
        protected List<Section> sectionsGeneral;
        /// <summary>
        /// Running number written as the last field of each vertical WALL row. It starts at 1 and
        /// SetPlate increments it once per wall row, so the first vertical wall gets 1 and the
        /// second gets 2.
        /// </summary>
        protected int m_WallIdIndex = 1;
        protected Dictionary<int, int> mappingIds;
        /// <summary>
        /// Sections of members that share both end nodes with the previous member and are not both
        /// twin-L, keyed by a number taken from dummySectionIndex. PrintCrossSectionSection writes
        /// them as general sections with doubled properties.
        /// </summary>
        protected Dictionary<int, Section> dummyTwinSections;
        /// <summary>
        /// Keyed like dummyTwinSections, but for pairs where both sections are TWIN_L1 or TWIN_L2.
        /// These become COMBINED 4L rows in the *SECTION block.
        /// </summary>
        protected Dictionary<int, Section> fourLSections;
        /// <summary>
        /// Contour section shared by the fake beams built from complex plates and openings, keyed
        /// by its ID so it is written once however many beams use it.
        /// </summary>
        protected Dictionary<int, Section> dummySectionForComplexPlate;
        /// <summary>
        /// Contour material of the fake beams, keyed by ID so PrintMaterialSection writes it once.
        /// </summary>
        protected Dictionary<int, Material> dummyMaterialForComplexPlate;
        /// <summary>
        /// Next ID handed out for twin and 4L replacement sections. It starts at 1 and only grows,
        /// so each replaced member pair gets a distinct number.
        /// </summary>
        protected int dummySectionIndex = 1;
        /// <summary>
        /// Next ID for fake contour beams. The value -1 marks that no start value has been computed
        /// yet; SetPlate computes it once, at the first complex plate.
        /// </summary>
        protected int dummyMemberIndex = -1;
        /// <summary>
        /// Member IDs whose section was moved into a twin or 4L replacement. PrintMembers always
        /// leaves these out, and PrintMemberReleases leaves them out when merging.
        /// </summary>
        protected List<int> elementsReplaced;
        /// <summary>
        /// IDs of zero-length members. They never enter memberToExport, and merged release output
        /// skips them.
        /// </summary>
        protected List<int> elementDiscarded;
        protected int plateThicknessIndex = 1;
        /// <summary>
        /// Thickness objects used by written plates, keyed by thickness ID, so a thickness shared
        /// by several plates is listed once in *THICKNESS.
        /// </summary>
        protected Dictionary<int, Thickness> plateThickness;
        /// <summary>
        /// When true, PrintMaterialSection adds one extra empty field after the design code of a
        /// mapped material.
        /// </summary>
        protected bool longMaterialExport = true;
        protected List<int> wallsIdIndex;
        /// <summary>
        /// Members accepted by SetMember, keyed by member ID. The load printers only write loads
        /// whose BeamId is a key here.
        /// </summary>
        protected Dictionary<int, Member> memberToExport;
        /// <summary>
        /// Fake beams along complex plate outlines and openings, keyed by IDs taken from
        /// dummyMemberIndex and printed after the real members.
        /// </summary>
        protected Dictionary<int, Member> fakeMemberForComplexPlateToExport;
        /// <summary>
        /// Finished plate rows keyed by plate ID, ready for PrintMembers to place under *ELEMENT.
        /// </summary>
        protected Dictionary<int, string> plateToExport;
        /// <summary>
        /// Every model node keyed by ID. PrintNodes writes only those whose ID also appears in
        /// nodeIdReallyUsedBy.
        /// </summary>
        protected Dictionary<int, Node> nodeToExport;
        /// <summary>
        /// Sections to write, keyed by ID. SetMember may add offset-adjusted sections before
        /// SetSections adds the model sections that members use.
        /// </summary>
        protected Dictionary<int, Section> sectionToExport;
        protected Dictionary<int, Material> materialToExport;
        /// <summary>
        /// Rigid links collected by SetRigidLinks and written by PrintRigidLinks when rigid links
        /// are managed.
        /// </summary>
        protected Dictionary<int, RigidLink> rigidLinkToExport;
        /// <summary>
        /// Restraint rows keyed by node ID, one for each node with at least one non-zero support
        /// value.
        /// </summary>
        protected Dictionary<int, string> nodeRestraintToExport;
        /// <summary>
        /// Two-line release rows keyed by member ID, built by SetMemberReleases.
        /// </summary>
        protected Dictionary<int, string> memberReleasesToExport;
        /// <summary>
        /// Finished section rows keyed by section ID, split between the *SECTION block here and the
        /// general block below. A repeated ID from any source makes Dictionary.Add throw.
        /// </summary>
        protected Dictionary<int, string> sectionRecognized;
        protected Dictionary<int, string> sectionGeneral;
        protected Dictionary<int, LoadGroup> loadGroupToExport;
        protected Dictionary<int, MemberLoad> pointMemberLoadToExport;
        /// <summary>
        /// Point and distributed member loads grouped by load group ID, so PrintLoadGroupsAndLoads
        /// can write each group's loads under its *USE-STLD line.
        /// </summary>
        protected Dictionary<int, List<MemberLoad>> pointMemberLoadByLoadGroup;
        protected Dictionary<int, List<MemberLoad>> distributedMemberLoadByLoadGroup;
        /// <summary>
        /// Nodal loads grouped by load group ID, in enumerator order within each group.
        /// </summary>
        protected Dictionary<int, List<NodalLoad>> nodalLoadByLoadGroup;
        /// <summary>
        /// Nodes and their restraint rows keyed by node ID. They are read only when merging, so
        /// that a restraint already present for a node is not written again.
        /// </summary>
        protected Dictionary<int, Node> resultNodes;
        protected Dictionary<int, string> resultNodesRestraints;
        /// <summary>
        /// SetRigidLinks leaves out any rigid link whose ID is a key here.
        /// </summary>
        protected Dictionary<int, RigidLink> resultRigidLinks;
        protected List<int> newMemberId;
        protected List<int> lostMemberId;
        /// <summary>
        /// Non-zero beam end offsets keyed by member ID, written by PrintOffset when offsets are
        /// managed.
        /// </summary>
        protected Dictionary<int, BeamEndOffset> beamEndOffsets;
        /// <summary>
        /// IDs of nodes referenced by exported members, plate rows or contour beams, which keeps
        /// *NODE free of nodes that nothing connects to. Lookups use List.Contains, which walks the
        /// whole list on every check.
        /// </summary>
        protected List<int> nodeIdReallyUsedBy;
        /// <summary>
        /// Materials written as USER rows because no mapping was found. After a successful write,
        /// Export lists them with their modulus in a warning.
        /// </summary>
        protected List<Material> undefinedMaterialsExported = new List<Material>();
        /// <summary>
        /// Messages that PrintRigidLinks adds when a link lacks an end node. They are shown in a
        /// LogForm after a successful write.
        /// </summary>
        protected List<string> exportErrorMessages = new List<string>();

        /// <summary>
        /// Creates every collection empty and keeps the handler, which Export uses to read model
        /// data and option flags such as Merge, ManageLoads and ManageRigidLink.
        /// </summary>
        public ResultFileExporter(ModelHandler modelHandler)
        {
            this.modelHandler = modelHandler;
            sectionsRecognized = new List<Section>();
            sectionsGeneral = new List<Section>();
            mappingIds = new Dictionary<int, int>();
            dummyTwinSections = new Dictionary<int, Section>();
            fourLSections = new Dictionary<int, Section>();
            dummySectionForComplexPlate = new Dictionary<int, Section>();
            dummyMaterialForComplexPlate = new Dictionary<int, Material>();
            elementDiscarded = new List<int>();
            elementsReplaced = new List<int>();
            plateThickness = new Dictionary<int, Thickness>();
            wallsIdIndex = new List<int>();
            nodeRestraintToExport = new Dictionary<int, string>();
            memberReleasesToExport = new Dictionary<int,string>();
            resultNodesRestraints = new Dictionary<int, string>();
            loadGroupToExport = new Dictionary<int, LoadGroup>();
            pointMemberLoadToExport = new Dictionary<int, MemberLoad>();
            pointMemberLoadByLoadGroup = new Dictionary<int, List<MemberLoad>>();
            distributedMemberLoadByLoadGroup = new Dictionary<int, List<MemberLoad>>();
            nodalLoadByLoadGroup = new Dictionary<int, List<NodalLoad>>();
            memberToExport = new Dictionary<int, Member>();
            fakeMemberForComplexPlateToExport = new Dictionary<int, Member>();
            plateToExport = new Dictionary<int,string>();
            nodeToExport = new Dictionary<int, Node>();
            sectionToExport = new Dictionary<int, Section>();
            materialToExport = new Dictionary<int, Material>();
            rigidLinkToExport = new Dictionary<int, RigidLink>();
            sectionRecognized = new Dictionary<int, string>();
            sectionGeneral = new Dictionary<int, string>();
            newMemberId = new List<int>();
            lostMemberId = new List<int>();
            resultNodes = new Dictionary<int, Node>();
            resultRigidLinks = new Dictionary<int, RigidLink>();
            beamEndOffsets = new Dictionary<int, BeamEndOffset>();
            nodeIdReallyUsedBy = new List<int>();
        }

        /// <summary>
        /// Writes the analysis file, named after the analysis model, into folder. Nodes and
        /// materials come first, then members, so that SetSections can skip IDs SetMember already
        /// added. Plates come after members because contour beam IDs must start above the largest
        /// member ID.
        /// </summary>
        public void Export(String folder)
        {
            bool exportResult = true;
            // Both lists are re-created on each run, so warnings from an earlier export are not
            // shown again.
            undefinedMaterialsExported = new List<Material>();
            exportErrorMessages = new List<string>();
            SetNodes();
            SetMaterials();
            SetMembers();
            SetSections();
            SetRigidLinks();
            SetPlates();

            // Load groups, member and nodal loads and releases are only collected when the handler
            // manages loads. Otherwise these blocks are neither collected nor printed, and a merge
            // carries them over from the old file.
            if (modelHandler.ManageLoads)
            {
                SetLoadGroups();
                SetMemberLoads();
                SetNodalLoads();
                // SetMemberReleases returns false when any member mixes spring and rigid releases.
                // The export then shows a message and returns before pruning or opening any file,
                // so an existing file stays untouched.
                if (!SetMemberReleases())
                {
                    if (modelHandler.ManageLoads)
                    {
                        String msg = Localization.GetText("albl_ExportAbortIncompatibleConstraints");
                        MessageBox.Show(msg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            // Export
            String extension = ExportFormatHandler.GetFileExtension(modelHandler.ExportFormat);
            // The file name is the analysis model name plus the extension of the export format. A
            // later export to the same folder and format therefore targets the same file, and
            // merging relies on that.
            String fileName = Path.Combine(folder, modelHandler.AnalysisModelName + extension);
            // Pruning must happen before the StreamWriter below opens the file, because that
            // constructor truncates it. PruneResultFile first copies the blocks to keep into a
            // side file with the suffix _bkp.
            if (modelHandler.Merge)
            {
                try
                {
                    // If the file does not exist yet there is nothing to merge:
                    // FileNotFoundException is swallowed and the export continues as a plain
                    // write.
                    PruneResultFile(fileName);
                }
                catch (FileNotFoundException)
                {
                }
            }

            StreamWriter writer = null;
            try
            {
                writer = new System.IO.StreamWriter(fileName);
                string outPut = string.Empty;
                // A merged file starts with a ';' comment line. PruneResultFile strips everything
                // after ';' and drops empty lines, so a later merge drops this marker instead of
                // repeating it.
                if (modelHandler.Merge)
                {
                    outPut += "; MERGE active\n";
                }
                // Blocks are written in a fixed order: units, nodes, elements, thicknesses,
                // materials and sections, then optional rigid links, restraints with releases and
                // loads, and finally offsets. Print methods with nothing to write return an empty
                // string or newlines, so only blank lines appear for them.
                outPut += PrintUM();
                writer.WriteLine(outPut);
                outPut = PrintNodes();
                writer.WriteLine(outPut);
                outPut = PrintMembers();
                writer.WriteLine(outPut);
                outPut = PrintPlateThickness();
                writer.WriteLine(outPut);
                outPut = PrintMaterialSection();
                writer.WriteLine(outPut);
                outPut = PrintCrossSectionSection();
                writer.WriteLine(outPut);
                // Each optional block depends on the same handler flag that decided whether its
                // data was collected or printed.
                if (modelHandler.ManageRigidLink)
                {
                    outPut = PrintRigidLinks();
                    writer.WriteLine(outPut);
                }
                if (modelHandler.ManageLoads)
                {
                    outPut = PrintNodeRestraints();
                    writer.WriteLine(outPut);
                    outPut = PrintMemberReleases();
                    writer.WriteLine(outPut);
                    outPut = PrintLoadGroupsAndLoads();
                    writer.WriteLine(outPut);
                }
                if (modelHandler.ManageOffset)
                {
                    outPut = PrintOffset();
                    writer.WriteLine(outPut);
                }
                if (modelHandler.Merge)
                {
                    // The kept old blocks go after all new blocks and before *ENDDATA.
                    // PruneResultFile drops the old *ENDDATA line, so only the one written next
                    // ends the file.
                    AppendOldFile(writer, fileName);
                }
                
                writer.WriteLine("*ENDDATA\n");
                // The completion message becomes a warning whenever the shared OperationLog
                // instance reports warnings.
                if (OperationLog.GetInstance().WarningsPresent)
                {
                    string msg = Localization.GetText("albl_MsgOperationCompletedWithWarningMessage");
                    MessageBox.Show(msg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string msg = Localization.GetText("albl_MsgOperationCompletedMessage");
                    MessageBox.Show(msg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception e)
            {
                // Any failure while writing is shown together with the full exception text.
                // exportResult becomes false, so the material and error summaries below are
                // skipped.
                string msg = Localization.GetText("albl_MsgExportErrorMessage");
                MessageBox.Show(msg + e.ToString());
                exportResult = false;
            }
            finally 
            {
                // The writer is closed in every case, so the file handle is released even after an
                // error.
                if (writer != null)
                    writer.Close();
            }
            if (exportResult)
            {
                // Each summary line is ' - ', the material name padded to 25 characters, a tab and
                // 'E = ' with the modulus in the invariant culture. A material named Mat with
                // modulus 210000 gives ' - Mat' followed by spaces, then 'E = 210000 N/mm2'.
                if (undefinedMaterialsExported.Count > 0)
                {
                    string message = Localization.GetText("albl_MsgMaterialsAssumptionsMessage") + "\n";
                    String caption = "Warning";

                    foreach (Material material in undefinedMaterialsExported)
                    {
                        message += "\n - " +
                            material.Name.PadRight(25) + "\tE = " +
                            material.YoungModulus.ToString(System.Globalization.CultureInfo.InvariantCulture) + " N/mm2";
                    }

                    MessageBox.Show(message, caption, MessageBoxButtons.OK);
                }
                if (exportErrorMessages.Count > 0)
                {
                    // Problems collected while printing are shown together in a modal LogForm
                    // after the file is written.
                    LogForm logform = new LogForm();
                    logform.SetMessages(exportErrorMessages);
                    logform.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Re-creates nodeToExport and fills it from the model, keeping the first node for each ID.
        /// The restraint of each newly added node is collected at the same time, so an ID seen
        /// twice gives only one restraint row.
        /// </summary>
        protected void SetNodes()
        {
            nodeToExport = new Dictionary<int, Node>();
            IEnumerator<Node> nodeEnumerator = modelHandler.ActualModel.GetNodesEnumerator();
            while (nodeEnumerator.MoveNext())
            {
                if (!nodeToExport.ContainsKey(nodeEnumerator.Current.ID))
                {
                    nodeToExport.Add(nodeEnumerator.Current.ID, nodeEnumerator.Current);
                    SetNodeRestraint(nodeEnumerator.Current);
                }
            }
        }

        /// <summary>
        /// Re-creates materialToExport with every model material, keeping the first entry for each
        /// ID. PrintMaterialSection writes all of them, whether or not an element uses them.
        /// </summary>
        protected void SetMaterials()
        {
            materialToExport = new Dictionary<int, Material>();
            IEnumerator<Material> materialEnumerator = modelHandler.ActualModel.GetMaterialsEnumerator();
            while (materialEnumerator.MoveNext())
            {
                if (!materialToExport.ContainsKey(materialEnumerator.Current.ID))
                {
                    materialToExport.Add(materialEnumerator.Current.ID, materialEnumerator.Current);
                }
            }
        }

        /// <summary>
        /// Adds each model section that the model reports as used by a member, unless its ID is
        /// already present. Sections that SetMember added first for offset handling are therefore
        /// kept, and unused sections are left out of the file.
        /// </summary>
        protected void SetSections()
        {
            IEnumerator<Section> sectionEnumerator = modelHandler.ActualModel.GetSectionsEnumerator();
            while (sectionEnumerator.MoveNext())
            {
                if (!sectionToExport.ContainsKey(sectionEnumerator.Current.ID))
                {
                    if (modelHandler.ActualModel.IsSectionUsedByMember(sectionEnumerator.Current))
                    {
                        sectionToExport.Add(sectionEnumerator.Current.ID, sectionEnumerator.Current);
                    }
                }
            }
        }

        /// <summary>
        /// Passes every element that is a Member to SetMember. Plates and other element types are
        /// ignored here; SetPlates handles plates.
        /// </summary>
        protected void SetMembers()
        {
            IEnumerator<Element> elementEnumerator = modelHandler.ActualModel.GetElementsEnumerator();
            while (elementEnumerator.MoveNext())
            {
                Member lastMember = null;
                Member member = elementEnumerator.Current as Member;
                if (member != null)
                {
                    SetMember(member, lastMember);
                }
            }
        }

        /// <summary>
        /// Copies the model's rigid links into rigidLinkToExport, except those whose ID is a key of
        /// resultRigidLinks. A repeated ID in the model makes Dictionary.Add throw.
        /// </summary>
        protected void SetRigidLinks()
        {
            IEnumerator<RigidLink> rigidLinkEnumerator = modelHandler.ActualModel.GetRigidLinksEnumerator();
            while (rigidLinkEnumerator.MoveNext())
            {
                RigidLink rigidLink = rigidLinkEnumerator.Current;
                if (!resultRigidLinks.ContainsKey(rigidLink.ID))
                {
                    rigidLinkToExport.Add(rigidLink.ID, rigidLink);
                }
            }
        }

        /// <summary>
        /// Walks all elements again and sends every Plate to SetPlate, except plates with the rigid
        /// link material. It runs after SetMembers, so SetPlate can start contour beam IDs above
        /// every member ID.
        /// </summary>
        protected void SetPlates()
        {
            IEnumerator<Element> elementEnumerator = modelHandler.ActualModel.GetElementsEnumerator();
            while (elementEnumerator.MoveNext())
            {
                Plate plate = elementEnumerator.Current as Plate;
                if (plate != null)
                {
                    if (RIGID_LINK_MATERIAL_NAME.Equals(plate.Material.Name))
                    {
                        continue;
                    }
                    SetPlate(plate);
                }
            }
        }

        /// <summary>
        /// A plate with at most four nodes and no openings becomes one row in plateToExport; any
        /// other plate is written as fake beams along its outline and each opening. The row is
        /// built field by field in lst, each field starting with a tab, and joined with commas.
        /// Example: a vertical wall with ID 12, material 3, thickness 2, reordered nodes 5, 6, 7, 8
        /// and wall counter 1 gives 12, WALL, 3, 2, 5, 6, 7, 8, 2, 1.
        /// </summary>
        protected virtual void SetPlate(Plate plate) 
        {
            OperationLog log = OperationLog.GetInstance();
            if (plate.Nodes.Count <= 4 &&
                    plate.Openings.Count == 0)
            {
                bool isVertical = plate.IsVertical;
                bool skip = false;
                int plateId = plate.ID;
                List<string> lst = new List<string>();
                string plateString = "\t";
                plateString += plateId.ToString();
                lst.Add("\t" + plateId.ToString());
                plateString += ",\t";
                // Only a WALL analysis type on a vertical plate is written as WALL. A horizontal
                // or sloped wall, and every other analysis type, is written as PLATE.
                switch (plate.AnalysisType)
                {
                    case AnalysisPart.AnalysisTypeEnum.WALL:
                        if (isVertical)
                        {
                            plateString += "WALL,\t";
                            lst.Add("\tWALL");
                        }
                        else
                        {
                            plateString += "PLATE,\t";
                            lst.Add("\tPLATE");
                        }
                        break;
                    default:
                        plateString += "PLATE,\t";
                        lst.Add("\tPLATE");
                        break;
                }
                plateString += plate.Material.ID.ToString();
                lst.Add("\t" + plate.Material.ID.ToString());
                plateString += ",\t";
                lst.Add("\t" + plate.Thickness.ID.ToString());
                plateString += plate.Thickness.ID.ToString();
                plateString += ",\t";
                int count = 0;
                // Vertical walls are always written, even when plates are not managed. Their nodes
                // are reordered by FindWallIdSequence so the row starts at the lowest nodes.
                if (plate.AnalysisType == AnalysisPart.AnalysisTypeEnum.WALL
                    && isVertical)
                {
                    List<Node> sequence = new List<Node>();
                    this.FindWallIdSequence(plate.Nodes, ref sequence);
                    for (int j = 0; j < sequence.Count; j++)
                    {
                        int nodeId = sequence[j].ID;
                        lst.Add("\t" + nodeId.ToString());
                        plateString += nodeId.ToString();
                        plateString += ",\t";
                        count++;
                        if (!nodeIdReallyUsedBy.Contains(nodeId))
                        {
                            nodeIdReallyUsedBy.Add(nodeId);
                        }
                    }
                    // The row always has four node fields, so a triangle gets one trailing 0:
                    // nodes 9, 10 and 11 are written as 9, 10, 11, 0.
                    if (count < 4)
                    {
                        for (int j = 0; j < 4 - count; j++)
                        {
                            plateString += "0";
                            plateString += ",\t";
                            lst.Add("\t0");
                        }
                    }
                }
                else
                {
                    // With plate management off, a non-wall plate is only logged. skip keeps it
                    // out of plateToExport and plateThickness, and its nodes are not marked as
                    // used.
                    if (!modelHandler.ManagePlates)
                    {
                        skip = true;
                        String msg = Localization.GetText("albl_ElementExportSkipped");
                        msg = msg.Replace("{0}", plateId.ToString());

                        log.Info(msg);
                    }
                    else
                    {
                        for (int j = 0; j < plate.Nodes.Count; j++)
                        {
                            int nodeId = plate.Nodes[j].ID;
                            plateString += nodeId.ToString();
                            plateString += ",\t";
                            lst.Add("\t" + nodeId.ToString());
                            count++;
                            if (!nodeIdReallyUsedBy.Contains(nodeId))
                            {
                                nodeIdReallyUsedBy.Add(nodeId);
                            }
                        }
                        if (count < 4)
                        {
                            for (int j = 0; j < 4 - count; j++)
                            {
                                plateString += "0";
                                plateString += ",\t";
                                lst.Add("\t0");
                            }
                        }
                    }
                }
                // The trailing fields differ: a vertical wall gets 2 followed by the running wall
                // number, and every other plate gets 3.
                switch (plate.AnalysisType)
                {
                    case AnalysisPart.AnalysisTypeEnum.WALL:
                        if (isVertical)
                        {
                            plateString += "2,\t";
                            lst.Add("\t2");
                            plateString += m_WallIdIndex.ToString();
                            lst.Add("\t" + m_WallIdIndex.ToString());
                            m_WallIdIndex++;
                        }
                        else
                        {
                            plateString += "3";
                            lst.Add("\t3");

                        }
                        break;
                    default:
                        plateString += "3";
                        lst.Add("\t3");
                        break;
                }
                // Only kept rows register their thickness, so *THICKNESS lists exactly the
                // thicknesses of written plates. If a plate ID repeats, the first row is kept.
                if (!skip)
                {
                    Thickness thickness = plate.Thickness;
                    if (!plateThickness.ContainsKey(thickness.ID))
                    {
                        plateThickness.Add(thickness.ID, thickness);
                    }
                    if (!plateToExport.ContainsKey(plateId))
                    {
                        plateToExport.Add(plateId, String.Join(",", lst));
                    }
                }
            }
            else 
            {
                // Contour beam IDs start above both the largest exported member ID and every
                // element ID in the model. Example: member keys 3 and 7 give 8, and if the largest
                // element ID is 12 the start becomes 13. With no members the first guess is 2.
                if (dummyMemberIndex == -1)
                {
                    dummyMemberIndex = (memberToExport.Keys.Count == 0 ? 1 : memberToExport.Keys.Max()) + 1;
                    IEnumerator<Element> elementEnumerator = modelHandler.ActualModel.GetElementsEnumerator();
                    while (elementEnumerator.MoveNext())
                    {
                        dummyMemberIndex = Math.Max(dummyMemberIndex, elementEnumerator.Current.ID + 1);
                    }
                }
                // The outline and each opening become closed loops of fake beams. The plate itself
                // gets no row or thickness, whatever the ManagePlates setting.
                SetComplexPlateOrOpening(plate.Nodes);
                foreach (List<Node> opening in plate.Openings)
                {
                    SetComplexPlateOrOpening(opening);
                }
                string msg = Localization.GetText("albl_PlateExportAsBeams");
                msg = msg.Replace("{0}", plate.ID.ToString());
                log.Info(msg);
            }
        }

        /// <summary>
        /// Adds one fake beam per node, joining each node to the next and the last node back to the
        /// first, so five nodes give five beams in a closed ring. A single node gives one beam from
        /// the node to itself, and an empty list adds nothing. Each beam marks only its start node
        /// as used, which covers every node because each node starts exactly one beam.
        /// </summary>
        protected void SetComplexPlateOrOpening(List<Node> nodes)
        {
            for (int j = 0; j < nodes.Count; j++)
            {
                Node node1 = nodes[j];
                Node node2 = null;
                if (j == nodes.Count - 1)
                {
                    node2 = nodes[0];
                }
                else 
                {
                    node2 = nodes[j + 1];
                }
                Member member = new Member();
                member.ID = dummyMemberIndex++;
                member.StartNode = node1;
                member.EndNode = node2;
                // Every contour beam takes its material and both sections from the managers; each
                // is registered once by ID for the material and section blocks.
                member.Material = MaterialManager.GetMaterialForFakeMemberForPlateContour();
                member.StartSection = ProfileManager.GetSectionForFakeMemberForPlateContour();
                member.EndSection = ProfileManager.GetSectionForFakeMemberForPlateContour();
                if (!dummyMaterialForComplexPlate.ContainsKey(member.Material.ID))
                {
                    dummyMaterialForComplexPlate.Add(member.Material.ID, member.Material);
                }
                if (!dummySectionForComplexPlate.ContainsKey(member.StartSection.ID))
                {
                    dummySectionForComplexPlate.Add(member.StartSection.ID, member.StartSection);
                }
                if (!nodeIdReallyUsedBy.Contains(node1.ID))
                {
                    nodeIdReallyUsedBy.Add(node1.ID);
                }
                // IDs come from dummyMemberIndex, which grows by one per beam, so contour beams
                // never share an ID with each other.
                fakeMemberForComplexPlateToExport.Add(member.ID, member);
            }
        }

        /// <summary>
        /// Reorders a wall outline so it starts at its lowest nodes. It finds the index with the
        /// lowest Z (the earliest on ties), then the lowest Z among the other nodes. Four-node
        /// outlines are rotated for the index pairs (1,2), (2,3) and (0,3); other pairs keep their
        /// order, and fewer than four nodes are copied unchanged. Example: Z values 3, 0, 0, 3 give
        /// indexes 1 and 2, so the result is nodes 1, 2, 3, 0.
        /// </summary>
        protected void FindWallIdSequence(List<Node> nodeSequence, ref List<Node> wallSequence)
        {
            bool isFirst = true;
            int firstIndex = -1;
            double firstZValue = -1.0;
            for (int j = 0; j < nodeSequence.Count; j++)
            {
                Node node = nodeSequence[j];
                if (isFirst)
                {
                    firstIndex = j;
                    firstZValue = node.Z;
                    isFirst = false;
                }
                else
                {
                    if (node.Z < firstZValue)
                    {
                        firstIndex = j;
                        firstZValue = node.Z;
                    }
                }
            }
            isFirst = true;
            int secondIndex = -1;
            double secondZValue = -1.0;
            for (int j = 0; j < nodeSequence.Count; j++)
            {
                Node node = nodeSequence[j];
                // The else branch also excludes firstIndex, so it picks nothing before the first
                // other node is seen. That node seeds secondZValue, and later nodes replace it
                // only with a strictly lower Z.
                if (isFirst && j != firstIndex)
                {
                    secondIndex = j;
                    secondZValue = node.Z;
                    isFirst = false;
                }
                else
                {
                    if (node.Z < secondZValue && j != firstIndex)
                    {
                        secondIndex = j;
                        secondZValue = node.Z;
                    }
                }
            }
            wallSequence.Clear();
            // Outlines with more than four nodes use only their first four nodes; SetPlate only
            // sends outlines of four or fewer.
            if (nodeSequence.Count < 4)
            {
                wallSequence.AddRange(nodeSequence);
            }
            else if (firstIndex == 1 && secondIndex == 2)
            {
                wallSequence.Add(nodeSequence[1]);
                wallSequence.Add(nodeSequence[2]);
                wallSequence.Add(nodeSequence[3]);
                wallSequence.Add(nodeSequence[0]);
            }
            else if (firstIndex == 2 && secondIndex == 3)
            {
                wallSequence.Add(nodeSequence[2]);
                wallSequence.Add(nodeSequence[3]);
                wallSequence.Add(nodeSequence[0]);
                wallSequence.Add(nodeSequence[1]);
            }
            else if (firstIndex == 0 && secondIndex == 3)
            {
                wallSequence.Add(nodeSequence[3]);
                wallSequence.Add(nodeSequence[0]);
                wallSequence.Add(nodeSequence[1]);
                wallSequence.Add(nodeSequence[2]);
            }
            else
            {
                wallSequence.Add(nodeSequence[0]);
                wallSequence.Add(nodeSequence[1]);
                wallSequence.Add(nodeSequence[2]);
                wallSequence.Add(nodeSequence[3]);
            }

        }

        /// <summary>
        /// Decides how one member is exported. If lastMember shares both end nodes with it, in
        /// either direction, the member is not exported on its own: its section is stored under a
        /// new dummy section ID, which both of lastMember's section IDs take. Otherwise a
        /// zero-length member is recorded as discarded. Any other member is added to
        /// memberToExport, with optional offset sections, end offsets and used-node marking.
        /// </summary>
        protected void SetMember(Member member, Member lastMember)
        {
            Vector startNode = new Vector(member.StartNode.X, member.StartNode.Y, member.StartNode.Z);
            Vector endNode = new Vector(member.EndNode.X, member.EndNode.Y, member.EndNode.Z);         
            ProfileType sectionType = member.StartSection.Type;
            int originalSectionId = member.StartSection.ID;
            bool newSectionAssigned = false;

            Section section = member.StartSection;
            if (lastMember != null)
            {
                if ((member.StartNode.ID == lastMember.StartNode.ID &&
                     member.EndNode.ID == lastMember.EndNode.ID) ||
                    (member.StartNode.ID == lastMember.EndNode.ID &&
                     member.EndNode.ID == lastMember.StartNode.ID))
                {
                    Section origSection = lastMember.StartSection;
                    ProfileType origSectionType = lastMember.StartSection.Type;
                    // Two twin-L sections on the same node pair are combined into a 4L section.
                    // Any other pair is written as a general section with doubled properties
                    // through dummyTwinSections.
                    if ((origSectionType == ProfileType.TWIN_L1 || origSectionType == ProfileType.TWIN_L2) &&
                        (sectionType == ProfileType.TWIN_L1 || sectionType == ProfileType.TWIN_L2))
                    {
                        fourLSections.Add(dummySectionIndex, section);
                        originalSectionId = dummySectionIndex++;

                        elementsReplaced.Add(member.ID);
                        newSectionAssigned = true;
                    }
                    else
                    {
                        dummyTwinSections.Add(dummySectionIndex, section);

                        originalSectionId = dummySectionIndex++;

                        elementsReplaced.Add(member.ID);
                        newSectionAssigned = true;
                    }
                    // Both section IDs of lastMember are overwritten with the dummy ID, so a row
                    // printed later for lastMember refers to the replacement section.
                    lastMember.EndSection.ID = originalSectionId;
                    lastMember.StartSection.ID = originalSectionId;
                }
            }
            if (!newSectionAssigned)
            {
                // A member whose start and end coordinates coincide is kept out of the file and
                // recorded as discarded.
                if (startNode - endNode == new Vector(0.0, 0.0, 0.0))
                {
                    elementDiscarded.Add(member.ID);
                }
                else
                {
                    // Dictionary.Add throws if two members share an ID.
                    memberToExport.Add(member.ID, member);
                    // With section offsets managed, some members get replacement start and end
                    // sections: those placed off the middle in depth or plane, or whose start
                    // section uses warping. ProfileController supplies a similar section for the
                    // member's orientation, or a clone if none exists. Each replacement is added
                    // to sectionToExport unless its ID is already there.
                    if (modelHandler.ManageSectionOffset)
                    {
                        if (member.DepthPosition != Tekla.Structures.Model.Position.DepthEnum.MIDDLE
                            || member.PlanePosition != Tekla.Structures.Model.Position.PlaneEnum.MIDDLE
                            || member.StartSection.UseWarpingEffect)
                        {
                            Section portalSection = member.IsVertical ?
                                ProfileController.GetSimilarSectionForVertical(member.StartSection) :
                                ProfileController.GetSimilarSectionForHorizontal(member.StartSection);
                            if (portalSection == null)
                            {
                                member.StartSection = ProfileController.CloneSection(member.ReferenceAxis,
                                    member.StartSection, member.IsVertical, true);
                            }
                            else
                            {
                                member.StartSection = portalSection;
                            }
                            if (!sectionToExport.ContainsKey(member.StartSection.ID))
                            {
                                sectionToExport.Add(member.StartSection.ID, member.StartSection);
                            }
                            portalSection = member.IsVertical ?
                                ProfileController.GetSimilarSectionForVertical(member.EndSection) :
                                ProfileController.GetSimilarSectionForHorizontal(member.EndSection);
                            if (portalSection == null)
                            {
                                member.EndSection = ProfileController.CloneSection(member.ReferenceAxis,
                                    member.EndSection, member.IsVertical, true);
                            }
                            else
                            {
                                member.EndSection = portalSection;
                            }
                            if (!sectionToExport.ContainsKey(member.EndSection.ID))
                            {
                                sectionToExport.Add(member.EndSection.ID, member.EndSection);
                            }
                        }
                    }
                    // End offsets are recorded first. Both end nodes are then marked as used, so
                    // PrintNodes writes them.
                    CheckForBeamEndOffset(member);
                    if (!nodeIdReallyUsedBy.Contains(member.StartNode.ID))
                    {
                        nodeIdReallyUsedBy.Add(member.StartNode.ID);
                    }
                    if (!nodeIdReallyUsedBy.Contains(member.EndNode.ID))
                    {
                        nodeIdReallyUsedBy.Add(member.EndNode.ID);
                    }
                }
            }
        }

        /// <summary>
        /// First we check if the member is a beam. Because beam offsets only exist on beam elements.
        /// Non-zero end offsets are collected.
        /// </summary>
        protected void CheckForBeamEndOffset(Member member)
        {
            Tekla.Structures.Model.Beam beam = member.ModelPart.Tag as Tekla.Structures.Model.Beam;
            if (beam != null)
            {
                Tekla.Structures.Geometry3d.Vector startOffset = member.StartOffset;
                Tekla.Structures.Geometry3d.Vector endOffset = member.EndOffset;
                BeamEndOffset beamEndOffset = new BeamEndOffset();
                beamEndOffset.ID = member.ID;
                beamEndOffset.SOX = startOffset.X;
                beamEndOffset.SOY = startOffset.Y;
                beamEndOffset.SOZ = startOffset.Z;
                beamEndOffset.EOX = endOffset.X;
                beamEndOffset.EOY = endOffset.Y;
                beamEndOffset.EOZ = endOffset.Z;
                // The six components are stored unscaled, and PrintOffset applies the length
                // multiplier. If all six are exactly zero nothing is stored. A second offset for
                // the same member ID makes Dictionary.Add throw.
                if (beamEndOffset.SOX == 0 && beamEndOffset.SOY == 0 && beamEndOffset.SOZ == 0 &&
                    beamEndOffset.EOX == 0 && beamEndOffset.EOY == 0 && beamEndOffset.EOZ == 0)
                {
                    return;
                }
                beamEndOffsets.Add(beamEndOffset.ID, beamEndOffset);
            }
        }
        /// <summary>
        /// find Tekla Properties, and add the strings to the result list
        /// </summary>
        protected void SetNodeRestraints()
        {
            // SetNodes already calls SetNodeRestraint for each node it adds, and SetNodeRestraint
            // uses Dictionary.Add. Running this method on the same nodes afterwards throws for
            // every node that has a restraint row.
            IEnumerator<Node> nodeEnumerator = modelHandler.ActualModel.GetNodesEnumerator();
            while (nodeEnumerator.MoveNext())
            {
                SetNodeRestraint(nodeEnumerator.Current);
            }
        }

        /// <summary>
        /// Builds a restraint row from the first six support values, joined without separators.
        /// Example: node 5 with supports 1, 1, 1, 0, 0, 0 gives a tab, 5, a comma, a tab, 111000, a
        /// comma and a tab. A node with fewer than six support entries, or with all six zero, adds
        /// nothing.
        /// </summary>
        protected void SetNodeRestraint(Node node)
        {
            string restraintStr = "\t";
            string restraintNr = string.Empty;
            restraintStr += node.ID.ToString();
            restraintStr += ",\t";
            if (node.Supports.Count < 6)
            {
                return;
            }
            int s1 = node.Supports[0];
            int s2 = node.Supports[1];
            int s3 = node.Supports[2];
            int s4 = node.Supports[3];
            int s5 = node.Supports[4];
            int s6 = node.Supports[5];
            restraintNr += s1.ToString();
            restraintNr += s2.ToString();
            restraintNr += s3.ToString();
            restraintNr += s4.ToString();
            restraintNr += s5.ToString();
            restraintNr += s6.ToString();
            restraintStr += restraintNr;
            restraintStr += ",\t";
            if (!restraintNr.Equals("000000"))
            {
                nodeRestraintToExport.Add(node.ID, restraintStr);
            }
        }

        /// <summary>
        /// Adds every load group keyed by ID; a repeated ID makes Dictionary.Add throw. The
        /// dictionary order sets the order of the *STLDCASE rows and *USE-STLD blocks.
        /// </summary>
        protected void SetLoadGroups()
        {
            IEnumerator<LoadGroup> loadGroupEnumerator = modelHandler.ActualModel.GetLoadGroupEnumerator();
            while (loadGroupEnumerator.MoveNext())
            {
                LoadGroup loadGroup = loadGroupEnumerator.Current;
                loadGroupToExport.Add(loadGroup.ID, loadGroup);
            }
        }

        /// <summary>
        /// LoadType values 1 to 6 are treated as distributed loads. Every other value, including 7
        /// and 8, which the point printer maps to X and Y, goes to the point-load path.
        /// </summary>
        protected void SetMemberLoads()
        {
            IEnumerator<MemberLoad> memberLoadEnumerator = modelHandler.ActualModel.GetMemberLoadsEnumerator();
            while (memberLoadEnumerator.MoveNext())
            {
                MemberLoad memberLoad = memberLoadEnumerator.Current;
                if (memberLoad.LoadType >= 1 && memberLoad.LoadType <= 6)
                {
                    SetMemberLoadDistributed(memberLoad);
                }
                else 
                {
                    SetMemberLoadPoint(memberLoad);
                }
            }
        }

        /// <summary>
        /// Appends the load to the list of its load group, creating the list on first use.
        /// </summary>
        protected void SetMemberLoadDistributed(MemberLoad memberLoad)
        {
            if (!distributedMemberLoadByLoadGroup.ContainsKey(memberLoad.LoadGroup.ID))
            {
                distributedMemberLoadByLoadGroup.Add(memberLoad.LoadGroup.ID, new List<MemberLoad>());
            }
            distributedMemberLoadByLoadGroup[memberLoad.LoadGroup.ID].Add(memberLoad);
        }

        /// <summary>
        /// The load is also kept by its own ID in pointMemberLoadToExport, where a repeated ID
        /// makes Dictionary.Add throw. It is then grouped the same way as distributed loads.
        /// </summary>
        protected void SetMemberLoadPoint(MemberLoad memberLoad)
        {
            pointMemberLoadToExport.Add(memberLoad.ID, memberLoad);
            if (!pointMemberLoadByLoadGroup.ContainsKey(memberLoad.LoadGroup.ID))
            {
                pointMemberLoadByLoadGroup.Add(memberLoad.LoadGroup.ID, new List<MemberLoad>());
            }
            pointMemberLoadByLoadGroup[memberLoad.LoadGroup.ID].Add(memberLoad);
        }

        /// <summary>
        /// Groups nodal loads by load group ID, creating each list on first use.
        /// </summary>
        protected void SetNodalLoads()
        {
            IEnumerator<NodalLoad> nodalLoadEnumerator = modelHandler.ActualModel.GetNodalLoadsEnumerator();
            while (nodalLoadEnumerator.MoveNext())
            {
                NodalLoad nodalLoad = nodalLoadEnumerator.Current;
                if (!nodalLoadByLoadGroup.ContainsKey(nodalLoad.LoadGroup.ID))
                {
                    nodalLoadByLoadGroup.Add(nodalLoad.LoadGroup.ID, new List<NodalLoad>());
                }
                nodalLoadByLoadGroup[nodalLoad.LoadGroup.ID].Add(nodalLoad);
            }
        }

        /// <summary>
        /// Builds one two-line release row per frame release. It returns false if any member has
        /// both a non-zero SPRING value and a non-zero RIGID value, and logs a warning for each
        /// such member. Every release is processed before returning, so all conflicting members are
        /// logged in one run.
        /// </summary>
        protected bool SetMemberReleases()
        {
            IEnumerator<FrameRls> frameRlsEnumerator = modelHandler.ActualModel.GetFrameReleasesEnumerator();
            OperationLog log = OperationLog.GetInstance();
            bool mixedEndReleasesExist = false;
            while (frameRlsEnumerator.MoveNext())
            {
                FrameRls frameRls = frameRlsEnumerator.Current;
                string releaseStr = "\t";
                string releaseNrS = string.Empty;
                string releaseNrE = string.Empty;
                // Each six-character code has one digit per direction (Ux, Uy, Uz, Mx, My, Mz): 0
                // for FIXED and 1 for any other type. A start that is FIXED in translation and not
                // FIXED in rotation gives 000111.
                releaseNrS += frameRls.StartTypeUx == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrS += frameRls.StartTypeUy == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrS += frameRls.StartTypeUz == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrS += frameRls.StartTypeMx == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrS += frameRls.StartTypeMy == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrS += frameRls.StartTypeMz == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrE += frameRls.EndTypeUx == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrE += frameRls.EndTypeUy == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrE += frameRls.EndTypeUz == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrE += frameRls.EndTypeMx == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrE += frameRls.EndTypeMy == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";
                releaseNrE += frameRls.EndTypeMz == AnalysisConnectivity.ConnectivityEnum.FIXED ? "0" : "1";

                // hingeExists becomes YES when any of the twelve directions is SPRING with a
                // non-zero value. isSpringExists is set when any direction is RIGID with a
                // non-zero value.
                String hingeExists = "NO";
                if (frameRls.StartTypeUx == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.StartValueUx != 0.0
                    || frameRls.StartTypeUy == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.StartValueUy != 0.0
                    || frameRls.StartTypeUz == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.StartValueUz != 0.0
                    || frameRls.StartTypeMx == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.StartValueMx != 0.0
                    || frameRls.StartTypeMy == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.StartValueMy != 0.0
                    || frameRls.StartTypeMz == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.StartValueMz != 0.0
                    || frameRls.EndTypeUx == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.EndValueUx != 0.0
                    || frameRls.EndTypeUy == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.EndValueUy != 0.0
                    || frameRls.EndTypeUz == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.EndValueUz != 0.0
                    || frameRls.EndTypeMx == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.EndValueMx != 0.0
                    || frameRls.EndTypeMy == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.EndValueMy != 0.0
                    || frameRls.EndTypeMz == AnalysisConnectivity.ConnectivityEnum.SPRING && frameRls.EndValueMz != 0.0)
                {
                    hingeExists = "YES";
                }

                bool isSpringExists = false;
                if (frameRls.StartTypeUx == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.StartValueUx != 0.0
                    || frameRls.StartTypeUy == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.StartValueUy != 0.0
                    || frameRls.StartTypeUz == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.StartValueUz != 0.0
                    || frameRls.StartTypeMx == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.StartValueMx != 0.0
                    || frameRls.StartTypeMy == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.StartValueMy != 0.0
                    || frameRls.StartTypeMz == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.StartValueMz != 0.0
                    || frameRls.EndTypeUx == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.EndValueUx != 0.0
                    || frameRls.EndTypeUy == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.EndValueUy != 0.0
                    || frameRls.EndTypeUz == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.EndValueUz != 0.0
                    || frameRls.EndTypeMx == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.EndValueMx != 0.0
                    || frameRls.EndTypeMy == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.EndValueMy != 0.0
                    || frameRls.EndTypeMz == AnalysisConnectivity.ConnectivityEnum.RIGID && frameRls.EndValueMz != 0.0)
                {
                    isSpringExists = true;
                }

                // Only both conditions together mark the member as mixed. Its RIGID directions are
                // then written as 0 below, and Export aborts because the method returns false.
                bool mixedEndRelease = false;
                if (hingeExists == "YES")
                {
                    if (isSpringExists)
                    {
                        mixedEndRelease = true;
                        mixedEndReleasesExist = true;
                        String msg = Localization.GetText("albl_MixedEndReleaseNotManaged");
                        msg = msg.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(msg, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                    }
                }
                else
                {
                    hingeExists = "NO";
                }
                // Values of non-RIGID directions are scaled, translations by 1.0 and rotations by
                // 1000, so a non-RIGID Mx value of 0.0005 becomes 0.5. RIGID directions keep their
                // raw value, or 0 for a mixed member.
                double lengthMultiplier = 1.0;

                double momentMultiplier = 1000.0;

                double x1 = 0.0;
                if (frameRls.StartTypeUx == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    x1 = mixedEndRelease ? 0.0 : frameRls.StartValueUx;
                }
                else
                {
                    x1 = frameRls.StartValueUx * lengthMultiplier;
                }
                double y1 = 0.0;
                if (frameRls.StartTypeUy == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    y1 = mixedEndRelease ? 0.0 : frameRls.StartValueUy;
                }
                else
                {
                    y1 = frameRls.StartValueUy * lengthMultiplier;
                }
                double z1 = 0.0;
                if (frameRls.StartTypeUz == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    z1 = mixedEndRelease ? 0.0 : frameRls.StartValueUz;
                }
                else
                {
                    z1 = frameRls.StartValueUz * lengthMultiplier;
                }
                double x1Ang = 0.0;
                if (frameRls.StartTypeMx == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    x1Ang = mixedEndRelease ? 0.0 : frameRls.StartValueMx;
                }
                else
                {
                    x1Ang = frameRls.StartValueMx * momentMultiplier;
                }
                double y1Ang = 0.0;
                if (frameRls.StartTypeMy == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    y1Ang = mixedEndRelease ? 0.0 : frameRls.StartValueMy;
                }
                else
                {
                    y1Ang = frameRls.StartValueMy * momentMultiplier;
                }
                double z1Ang = 0.0;
                if (frameRls.StartTypeMz == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    z1Ang = mixedEndRelease ? 0.0 : frameRls.StartValueMz;
                }
                else
                {
                    z1Ang = frameRls.StartValueMz * momentMultiplier;
                }
                double x2 = 0.0;
                if (frameRls.EndTypeUx == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    x2 = mixedEndRelease ? 0.0 : frameRls.EndValueUx;
                }
                else
                {
                    x2 = frameRls.EndValueUx * lengthMultiplier;
                }

                double y2 = 0.0;
                if (frameRls.EndTypeUy == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    y2 = mixedEndRelease ? 0.0 : frameRls.EndValueUy;
                }
                else
                {
                    y2 = frameRls.EndValueUy * lengthMultiplier;
                }
                double z2 = 0.0;
                if (frameRls.EndTypeUz == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    z2 = mixedEndRelease ? 0.0 : frameRls.EndValueUz;
                }
                else
                {
                    z2 = frameRls.EndValueUz * lengthMultiplier;
                }
                double x2Ang = 0.0;
                if (frameRls.EndTypeMx == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    x2Ang = mixedEndRelease ? 0.0 : frameRls.EndValueMx;
                }
                else
                {
                    x2Ang = frameRls.EndValueMx * momentMultiplier;
                }
                double y2Ang = 0.0;
                if (frameRls.EndTypeMy == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    y2Ang = mixedEndRelease ? 0.0 : frameRls.EndValueMy;
                }
                else
                {
                    y2Ang = frameRls.EndValueMy * momentMultiplier;
                }
                double z2Ang = 0.0;
                if (frameRls.EndTypeMz == AnalysisConnectivity.ConnectivityEnum.RIGID)
                {
                    z2Ang = mixedEndRelease ? 0.0 : frameRls.EndValueMz;
                }
                else
                {
                    z2Ang = frameRls.EndValueMz * momentMultiplier;
                }
                // Without a non-zero spring, every value is capped at 1.0 with Math.Min. A scaled
                // rotation of 2.0 is written as 1.0, while negative values pass unchanged.
                if (hingeExists == "NO")
                {
                    x1 = Math.Min(x1, 1.0);
                    y1 = Math.Min(y1, 1.0);
                    z1 = Math.Min(z1, 1.0);
                    x1Ang = Math.Min(x1Ang, 1.0);
                    y1Ang = Math.Min(y1Ang, 1.0);
                    z1Ang = Math.Min(z1Ang, 1.0);
                    x2 = Math.Min(x2, 1.0);
                    y2 = Math.Min(y2, 1.0);
                    z2 = Math.Min(z2, 1.0);
                    x2Ang = Math.Min(x2Ang, 1.0);
                    y2Ang = Math.Min(y2Ang, 1.0);
                    z2Ang = Math.Min(z2Ang, 1.0);
                }
                // First line: member ID, hinge flag, start code and six start values. Second line:
                // four tabs, the end code and six end values, ending with a comma and a tab.
                releaseStr += frameRls.MemberId.ToString();
                releaseStr += "\t,";
                releaseStr += "\t" + hingeExists + ",";
                releaseStr += "\t" + releaseNrS + ",";
                releaseStr += "\t" + Utils.Format(x1) + ",";
                releaseStr += "\t" + Utils.Format(y1) + ",";
                releaseStr += "\t" + Utils.Format(z1) + ",";
                releaseStr += "\t" + Utils.Format(x1Ang) + ",";
                releaseStr += "\t" + Utils.Format(y1Ang) + ",";
                releaseStr += "\t" + Utils.Format(z1Ang) + "";

                releaseStr += "\n\t\t\t\t";
                releaseStr += releaseNrE + ",";
                releaseStr += "\t" + Utils.Format(x2) + ",";
                releaseStr += "\t" + Utils.Format(y2) + ",";
                releaseStr += "\t" + Utils.Format(z2) + ",";
                releaseStr += "\t" + Utils.Format(x2Ang) + ",";
                releaseStr += "\t" + Utils.Format(y2Ang) + ",";
                releaseStr += "\t" + Utils.Format(z2Ang) + ",";
                releaseStr += "\t";

                // Rows are keyed by member ID, so two releases for one member make Dictionary.Add
                // throw.
                memberReleasesToExport.Add(frameRls.MemberId, releaseStr);

            }
            return !mixedEndReleasesExist;
        }

        /// <summary>
        /// Builds the *UNIT block: force unit, length unit, the fixed BTU field and a temperature
        /// unit. Without merging, or without usable external units, the actual model's units are
        /// used. Example in kN and m: *UNIT, a newline, then a tab and KN, M, BTU, C separated by
        /// commas and tabs.
        /// </summary>
        public string PrintUM()
        {
            string UM = "*UNIT\n";
            UM += "\t";

            int forceUM = 0, lengthUM = 0;
            string tempUM = string.Empty;
            if (modelHandler.ExternalModel != null)
            {
                // External units are taken only when both force and length are non-zero. The
                // temperature unit is then taken too; otherwise tempUM stays empty and C is
                // written.
                if (modelHandler.ExternalModel.GetForceUM() != 0 && modelHandler.ExternalModel.GetLengthUM() != 0)
                {
                    forceUM = modelHandler.ExternalModel.GetForceUM();
                    lengthUM = modelHandler.ExternalModel.GetLengthUM();
                    tempUM = modelHandler.ExternalModel.GetTempUM();
                }
            }

            int forceUMModel = modelHandler.ActualModel.GetForceUM();
            int lengthUMModel = modelHandler.ActualModel.GetLengthUM();

            if (modelHandler.Merge && forceUM != 0)
            {
                // Units without their own keyword are folded onto another: LBF and KIP both give
                // KIPS, DN gives N and MN gives KN. A code that is not listed adds nothing, which
                // leaves the force field empty.
                switch (forceUM)
                {
                    case ForceUM.FORCE_UNIT_LBF:
                        UM += "KIPS";
                        break;
                    case ForceUM.FORCE_UNIT_KIP:
                        UM += "KIPS";
                        break;
                    case ForceUM.FORCE_UNIT_KG:
                        UM += "KGF";
                        break;
                    case ForceUM.FORCE_UNIT_METRICTON:
                        UM += "TONF";
                        break;
                    case ForceUM.FORCE_UNIT_N:
                        UM += "N";
                        break;
                    case ForceUM.FORCE_UNIT_DN:
                        UM += "N";
                        break;
                    case ForceUM.FORCE_UNIT_KN:
                        UM += "KN";
                        break;
                    case ForceUM.FORCE_UNIT_MN:
                        UM += "KN";
                        break;
                }
            }
            else
            {
                switch (forceUMModel)
                {
                    case ForceUM.FORCE_UNIT_LBF:
                        UM += "KIPS";
                        break;
                    case ForceUM.FORCE_UNIT_KIP:
                        UM += "KIPS";
                        break;
                    case ForceUM.FORCE_UNIT_KG:
                        UM += "KGF";
                        break;
                    case ForceUM.FORCE_UNIT_METRICTON:
                        UM += "TONF";
                        break;
                    case ForceUM.FORCE_UNIT_N:
                        UM += "N";
                        break;
                    case ForceUM.FORCE_UNIT_DN:
                        UM += "N";
                        break;
                    case ForceUM.FORCE_UNIT_KN:
                        UM += "KN";
                        break;
                    case ForceUM.FORCE_UNIT_MN:
                        UM += "KN";
                        break;
                }
            }
            UM += ",\t";
            if (modelHandler.Merge && lengthUM != 0)
            {
                // Length units fold the same way: DM is written as CM and KM as M. An unlisted
                // code leaves the field empty.
                switch (lengthUM)
                {
                    case LengthUM.LENGTH_UNIT_INCH:
                        UM += "IN";
                        break;
                    case LengthUM.LENGTH_UNIT_FT:
                        UM += "FT";
                        break;
                    case LengthUM.LENGTH_UNIT_MM:
                        UM += "MM";
                        break;
                    case LengthUM.LENGTH_UNIT_CM:
                        UM += "CM";
                        break;
                    case LengthUM.LENGTH_UNIT_DM:
                        UM += "CM";
                        break;
                    case LengthUM.LENGTH_UNIT_M:
                        UM += "M";
                        break;
                    case LengthUM.LENGTH_UNIT_KM:
                        UM += "M";
                        break;
                }
            }
            else
            {
                switch (lengthUMModel)
                {
                    case LengthUM.LENGTH_UNIT_INCH:
                        UM += "IN";
                        break;
                    case LengthUM.LENGTH_UNIT_FT:
                        UM += "FT";
                        break;
                    case LengthUM.LENGTH_UNIT_MM:
                        UM += "MM";
                        break;
                    case LengthUM.LENGTH_UNIT_CM:
                        UM += "CM";
                        break;
                    case LengthUM.LENGTH_UNIT_DM:
                        UM += "CM";
                        break;
                    case LengthUM.LENGTH_UNIT_M:
                        UM += "M";
                        break;
                    case LengthUM.LENGTH_UNIT_KM:
                        UM += "M";
                        break;
                }
            }
            UM += ",\tBTU,\t";
            if (modelHandler.Merge && !tempUM.Equals(string.Empty))
            {
                UM += tempUM;
            }
            else
            {
                UM += "C";
            }

            return UM;
        }

        /// <summary>
        /// Writes *NODE with one row per node listed in nodeIdReallyUsedBy. Each row holds the ID,
        /// then X, Y and Z scaled by the export multiplier, then a ';' comment with the model ID.
        /// The header comes with the first written row, so with no used nodes the result is empty.
        /// </summary>
        protected string PrintNodes()
        {
            string result = string.Empty;
            bool isFirst = true;
            foreach (KeyValuePair<int, Node> nodeEntry in nodeToExport)
            {

                Node node = nodeEntry.Value;
                int id = node.ID;
                if (!nodeIdReallyUsedBy.Contains(id))
                    continue;
                // The multiplier is fetched again for every written node, always with the model's
                // length unit as the argument.
                double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
                double x = node.X * lengthMultiplier;
                double y = node.Y * lengthMultiplier;
                double z = node.Z * lengthMultiplier;
                if (isFirst)
                {
                    result += "*NODE\n";
                    isFirst = false;
                }
                result += "\t" + id.ToString() + ", " +
                        Utils.Format(x) + " , " +
                        Utils.Format(y) + " , " +
                        Utils.Format(z) + " ; Tekla ID: " + node.ModelID.ToString() + "\n";
            }
            return result;
        }

        /// <summary>
        /// Collects *ELEMENT rows in this order: exported members, plate rows from plateToExport,
        /// then fake contour beams. Replaced and discarded members are skipped. With no rows at
        /// all, only a newline is returned for this part. A filled kwdBidiData becomes a *BIDI
        /// block closed by *FINE; an empty one adds another newline.
        /// </summary>
        protected virtual string PrintMembers()
        {
            List<string> kwdElementData = new List<string> ();
            List<string> kwdBidiData = new List<string>();
            string result = string.Empty;
            if (memberToExport.Count > 0)
            {
                foreach (KeyValuePair<int, Member> member in memberToExport)
                {
                    bool continueOp = false;
                    Member memberToUse = member.Value;
                    if (!continueOp)
                    {
                        if (!elementsReplaced.Contains(memberToUse.ID) &&
                            !elementDiscarded.Contains(memberToUse.ID))
                        {
                            string memberString = string.Empty;
                            bool reversed = false;
                            double betaAngle = memberToUse.BetaAngle;

                            int originalSectionId = memberToUse.StartSection.ID;
                            // Beta angle adjustment by profile runs only for section IDs below
                            // 100000. It may report that the member must be reversed, in which
                            // case the start and end node IDs are swapped in the row. The angle is
                            // always normalized afterwards.
                            if (originalSectionId < 100000)
                            {
                                betaAngle = ProfileController.AdjustBetaAngleByProfile(modelHandler.AnalysisApplicationName, betaAngle, memberToUse, ref reversed);
                            }
                            betaAngle = ProfileController.NormalizeRotationAngle(betaAngle);

                            memberString += "\t";
                            memberString += memberToUse.ID.ToString();
                            memberString += "\t,";
                            // LINEAR_BAR members are written as BEAM, and every other analysis
                            // type as TRUSS.
                            if (memberToUse.AnalysisType == Tekla.Structures.Analysis.AnalysisPart.AnalysisTypeEnum.LINEAR_BAR)
                            {
                                memberString += "BEAM";
                            }
                            else
                            {
                                memberString += "TRUSS";
                            }
                            memberString += "\t,";
                            memberString += memberToUse.Material.ID.ToString();
                            memberString += "\t,";
                            memberString += memberToUse.StartSection.ID.ToString();

                            memberString += "\t,";
                            memberString += (reversed ? memberToUse.EndNode.ID : memberToUse.StartNode.ID).ToString();
                            memberString += "\t,";
                            memberString += (reversed ? memberToUse.StartNode.ID : memberToUse.EndNode.ID).ToString();
                            memberString += "\t,";
                            // The angle uses the invariant culture, so the decimal separator is
                            // always a point.
                            memberString += betaAngle.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            memberString += "\t; Tekla ID: ";
                            memberString += memberToUse.ModelID.ToString();
                            kwdElementData.Add(memberString);
                        }
                    }
                }
            }
            // Plate rows were finished in SetPlate and are copied unchanged.
            if (plateToExport.Count > 0)
            {
                foreach (KeyValuePair<int, string> plateEntry in plateToExport)
                {
                    kwdElementData.Add(plateEntry.Value);
                }
            }
            if (fakeMemberForComplexPlateToExport.Count > 0)
            {
                foreach (KeyValuePair<int, Member> fakeMemberForComplexPlateEntry in fakeMemberForComplexPlateToExport)
                {
                    // Fake contour beams are always BEAM with beta angle 0, and 0.0 prints as 0 in
                    // any culture. Their ';' comment marks them as FAKE BEAM.
                    Member fakeMember = fakeMemberForComplexPlateEntry.Value;
                    string memberString = string.Empty;
                    double betaAngle = 0.0;

                    int originalSectionId = fakeMember.StartSection.ID;

                    memberString += "\t";
                    memberString += fakeMember.ID.ToString();
                    memberString += "\t,";
                    memberString += "BEAM";
                    memberString += "\t,";
                    memberString += fakeMember.Material.ID.ToString();
                    memberString += "\t,";
                    memberString += fakeMember.StartSection.ID.ToString();

                    memberString += "\t,";
                    memberString += fakeMember.StartNode.ID.ToString();
                    memberString += "\t,";
                    memberString += fakeMember.EndNode.ID.ToString();
                    memberString += "\t,";
                    memberString += betaAngle.ToString();
                    memberString += "\t; FAKE BEAM";
                    kwdElementData.Add(memberString);
                }
            }
            if (kwdElementData.Count == 0)
            {
                result += Environment.NewLine;
            }
            else
            {
                result += "*ELEMENT";
                result += Environment.NewLine;
                foreach (string line in kwdElementData)
                {
                    result += line;
                    result += Environment.NewLine;                 
                }
                result += Environment.NewLine;
            }
            if (kwdBidiData.Count == 0)
            {
                result += Environment.NewLine;
            }
            else
            {
                result += "*BIDI";
                result += Environment.NewLine;
                foreach (string line in kwdBidiData)
                {
                    result += line;
                    result += Environment.NewLine;
                }
                result += "*FINE";
                result += Environment.NewLine;
            }
            return result;
        }

        /// <summary>
        /// Writes *THICKNESS with one row per thickness of the written plates: ID, VALUE, YES, the
        /// scaled thickness, 0, then either YES, 1 and the offset value, or NO, 0, 0. The header
        /// comes with the first row, so without plates the result is an empty string.
        /// </summary>
        protected virtual string PrintPlateThickness()
        {
            string result = string.Empty;
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
            bool isFirst = true;
            foreach (KeyValuePair<int, Thickness> thicknessEntry in plateThickness)
            {
                string thicknessString = string.Empty;
                int thicknessId = thicknessEntry.Key;
                int materialId = thicknessEntry.Value.MaterialId;
                double thickness = thicknessEntry.Value.Value;
                if (isFirst)
                {
                    result += "*THICKNESS";
                    result += Environment.NewLine;
                    isFirst = false;
                }
                thicknessString += "\t";
                thicknessString += thicknessId.ToString();
                thicknessString += ",\tVALUE";
                thicknessString += ",\tYES";
                thicknessString += ",\t";
                // The scaled thickness uses the invariant culture, so a decimal point is written
                // whatever the machine's regional settings.
                thicknessString += (thickness * lengthMultiplier).ToString(System.Globalization.CultureInfo.InvariantCulture);
                thicknessString += ",\t0";
                if (thicknessEntry.Value.Offset)
                {
                    thicknessString += ",\tYES";
                    thicknessString += ",\t1";
                    thicknessString += ",\t" + Utils.Format(thicknessEntry.Value.OffsetValue);
                }
                else 
                {
                    thicknessString += ",\tNO";
                    thicknessString += ",\t0";
                    thicknessString += ",\t0";
                }
                thicknessString += Environment.NewLine;
                result += thicknessString;
            }
            return result;
        }

        /// <summary>
        /// Writes *MATERIAL from every collected material plus the contour material of complex
        /// plates. A mappable material becomes a STEEL, CONC or WOOD material with the steel or
        /// concrete design code. Any other material becomes a USER material with its own properties
        /// and is remembered for the warning Export shows. With no materials, only a newline is
        /// returned.
        /// </summary>
        protected string PrintMaterialSection()
        {
            string result = string.Empty;
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());

            string steelCode = EnvironmentManager.SteelCode;
            string concreteCode = EnvironmentManager.ConcreteCode;

            int forceUM = modelHandler.ActualModel.GetForceUM();
            int lengthUM = modelHandler.ActualModel.GetLengthUM();
            List<string> kwdMaterial = new List<string>();

            foreach (KeyValuePair<int, Material> materialEntry in materialToExport)
            {
                Material material = materialEntry.Value;
                int materialId = material.ID;
                string materialName = material.Name;
                int materialCat = material.Category;

                bool isSkipped = false;
                string materialString = "\t";
                if (!isSkipped)
                {
                    // The material with ID 999999 is written as ID 999, named rlink, with fixed
                    // USER properties instead of its stored values.
                    if (materialId == 999999)
                    {
                        double ym = (2.06000e8) * lengthMultiplier;
                        double pr = 2.00000e-1;
                        double tc = 1e-5;
                        double md = (   76.98) * lengthMultiplier;
                        materialString += "999,\tUSER,\trlink,\t0,\t0,\t,\tC,\tNO,\t0.05,\t2,\t";
                        materialString += Utils.Format(ym);
                        materialString += ",\t";
                        materialString += Utils.Format(pr);
                        materialString += ",\t";
                        materialString += Utils.Format(tc);
                        materialString += ",\t";
                        materialString += Utils.Format(md);
                        materialString += ",\t0";

                    }
                    else 
                    {
                        materialString += materialId.ToString();
                        materialString += ",\t";
                    
                        string mappedMaterialName = string.Empty;
                        bool mappingFound = true;

                        // MaterialManager.MapFromTekla signals an unknown name with the plugin's
                        // SystemException, which is caught here to choose the USER path.
                        try
                        {
                            mappedMaterialName = MaterialManager.MapFromTekla(materialName, material.Category);
                        }
                        catch (TS_ANALYSIS_LINK_PLUGIN.ApplicationException.SystemException)
                        {
                            mappingFound = false;
                        }
                        if (mappingFound)
                        {
                            materialName = mappedMaterialName;

                            // Category 1 gives STEEL, 2 CONC and 3 WOOD, and any other value falls
                            // back to CONC. For the design code, only category 1 takes the steel
                            // code; every other category takes the concrete code.
                            if (materialCat == 1)
                                materialString += "STEEL";
                            else if (materialCat == 2)
                            {
                                materialString += "CONC";
                            }
                            else if (materialCat == 3)
                            {
                                materialString += "WOOD";
                            }
                            else
                            {
                                materialString += "CONC";
                            }
                            materialString += ",\t";
                            materialString += materialName;
                            materialString += ",\t0,\t0,\t,\tC,\tNO,\t0.05,\t1,";
                            if (materialCat == 1)
                            {
                                materialString += "\t";
                                materialString += steelCode;
                                materialString += ",\t";
                            }
                            else
                            {
                                materialString += "\t";
                                materialString += concreteCode;
                                materialString += ",\t";
                            }
                            if (longMaterialExport)
                            {
                                materialString += ",\t";
                            }
                            materialString += materialName;
                            materialString += ",\tNO,";
                            // A mapped material carries only its modulus, scaled by the length
                            // multiplier; the other properties are left to the named material.
                            materialString += Utils.Format((material.YoungModulus) * lengthMultiplier);
                        }
                        else
                        {
                            double ym = (material.YoungModulus) * lengthMultiplier;
                            double pr = material.PoissonRatio;
                            double tc = material.ThermalCoefficient;

                            // The USER name keeps only its first 16 characters, so a 20-character
                            // name loses its last four. The mass density is multiplied by 9.81 and
                            // by the length multiplier.
                            string ms = material.Name;
                            if (ms.Length > 16)
                            {
                                ms = ms.Substring(0, 16);
                            }

                            double md = (material.MassDensity * 9.81) * lengthMultiplier;
                            materialString += "USER,\t" + ms + ",\t0,\t0,\t,\tC,\tNO,\t0.05,\t2,\t";
                            materialString += Utils.Format(ym);
                            materialString += ",\t";
                            materialString += Utils.Format(pr);
                            materialString += ",\t";
                            materialString += Utils.Format(tc);
                            materialString += ",\t";
                            materialString += Utils.Format(md);
                            materialString += ",\t0";
                            // The list is checked before adding, so each unmapped material appears
                            // once in the warning.
                            if (!undefinedMaterialsExported.Contains(material))
                            {
                                undefinedMaterialsExported.Add(material);
                            }
                        }
                    }
                    kwdMaterial.Add(materialString);
                }
            }
            if (dummyMaterialForComplexPlate.Count > 0)
            {
                foreach (KeyValuePair<int, Material> fakeMaterialForComplexPlateEntry in dummyMaterialForComplexPlate)
                {
                    kwdMaterial.Add("\t" + BuildDummyMaterialStringForComplexPlate(fakeMaterialForComplexPlateEntry.Value));
                }
            }
            if (kwdMaterial.Count == 0)
            {
                result += "\n";
            }
            else
            {
                result += "*MATERIAL\n";
                foreach (string line in kwdMaterial)
                {
                    result += line;
                    result += "\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Turns all collected sections into rows. General sections go first, under *SECT-GENERAL
        /// for the MGT format and *SECT-PSCVALUE otherwise; recognized sections follow under
        /// *SECTION. Model sections go through BuildCrossSectionString, while 4L pairs, contour
        /// sections and twin sections are added under their own keys. The length multiplier comes
        /// from the external model's unit when one exists, else from the actual model's.
        /// </summary>
        protected string PrintCrossSectionSection()
        {
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(
                modelHandler.ExternalModel != null?
                modelHandler.ExternalModel.GetLengthUM():
                modelHandler.ActualModel.GetLengthUM());
            string result = string.Empty;
            string sectionCodeToUse = EnvironmentManager.SectionCode;
            foreach (KeyValuePair<int, Section> sectionEntry in sectionToExport)
            {
                string crossSectionString = "\t";
                bool generalSection = false;
                Section crossSection = sectionEntry.Value;
                string crossSectionName = crossSection.Name;
                // Commas are removed from names because fields in the file are separated by
                // commas. A mapped name is stripped the same way and stored back on the Section,
                // so later rows use it.
                crossSectionName = crossSectionName.Replace(",", string.Empty);
                bool recognized = false;
                string mappedCrossSectionName = string.Empty;
                recognized = true;
                try
                {
                    mappedCrossSectionName = ProfileManager.MapFromTekla(crossSectionName);
                }
                catch (TS_ANALYSIS_LINK_PLUGIN.ApplicationException.SystemException)
                {
                    recognized = false;
                }
                if (recognized)
                {
                    mappedCrossSectionName = mappedCrossSectionName.Replace(",", string.Empty);
                    crossSection.Name = mappedCrossSectionName;
                }
                
                ProfileType crossSectionType = crossSection.Type;
                string crossSectionTypeStr = string.Empty;
                double offsetDepth = crossSection.OffsetDepth * lengthMultiplier;
                double offsetplane = crossSection.OffsetPlane * lengthMultiplier;
                BuildCrossSectionString(sectionCodeToUse, crossSection, recognized,
                    out generalSection, out crossSectionString);
                // BuildCrossSectionString chooses the block through generalSection. A section ID
                // repeated across these dictionaries makes Dictionary.Add throw.
                if (!generalSection)
                {
                    sectionRecognized.Add(crossSection.ID, crossSectionString);
                }
                else
                {
                    sectionGeneral.Add(crossSection.ID, crossSectionString);
                }
            }
            // A 4L row uses the reduced name prefixed with 4, the COMBINED kind and CC position,
            // then the single section's H, B, Tw, Tf and G.
            foreach (KeyValuePair<int, Section> fourLSectionEntry in fourLSections)
            {
                string sectionString = string.Empty;
                int id = fourLSectionEntry.Key;
                Section fourLSection = fourLSectionEntry.Value;
                string name = fourLSection.Name;
                double B = fourLSection.B;
                double H = fourLSection.H;
                double Tw = fourLSection.Tw;
                double Tf = fourLSection.Tf;
                double G = fourLSection.G;
                this.ReduceSectionString(name, ref name);
                sectionString += "\t" + id.ToString();
                sectionString += ",\tCOMBINED";
                sectionString += ",\t4" + name;
                sectionString += ",\tCC";
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionString += ",\tYES";
                sectionString += fourLSection.UseWarpingEffect ? ",\tYES" : ",\tNO";
                sectionString += ",\t4L";
                sectionString += ",\t2";
                sectionString += ",\t" + Utils.Format(H);
                sectionString += ",\t" + Utils.Format(B);
                sectionString += ",\t" + Utils.Format(Tw);
                sectionString += ",\t" + Utils.Format(Tf);
                sectionString += ",\t0";
                sectionString += ",\t" + G.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionString += ",\t0";
                sectionRecognized.Add(id, sectionString);
            }
            if (dummySectionForComplexPlate.Count > 0)
            {
                foreach (KeyValuePair<int, Section> fakeSectionForComplexPlateEntry in dummySectionForComplexPlate)
                {
                    sectionRecognized.Add(fakeSectionForComplexPlateEntry.Key, "\t" + BuildDummySectionStringForComplexPlate(fakeSectionForComplexPlateEntry.Value));
                }
            }
            // Twin sections become general rows with twice the single section's area, shear areas
            // and inertias. Areas are scaled by the multiplier squared and inertias by its fourth
            // power: with multiplier 10 and A = 5, the written area is 2 × 5 × 100 = 1000. The
            // name becomes TW[reduced name]?.
            foreach (KeyValuePair<int, Section> twinSectionEntry in dummyTwinSections)
            {
                string crossSectionString = string.Empty;
                int id = twinSectionEntry.Key;
                Section twinSection = twinSectionEntry.Value;
                double A = twinSection.A * Math.Pow(lengthMultiplier, 2);
                double Avy = twinSection.Avy * Math.Pow(lengthMultiplier, 2);
                double Avz = twinSection.Avz * Math.Pow(lengthMultiplier, 2);
                double It = twinSection.It * Math.Pow(lengthMultiplier, 4);
                double Iyy = twinSection.Iyy * Math.Pow(lengthMultiplier, 4);
                double Izz = twinSection.Izz * Math.Pow(lengthMultiplier, 4);
                double offsetDepth = twinSection.OffsetDepth * lengthMultiplier;
                double offsetplane = twinSection.OffsetPlane * lengthMultiplier;
                string crossSectionName = twinSection.Name;
                crossSectionName = crossSectionName.Replace(",", string.Empty);
                this.ReduceSectionString(crossSectionName, ref crossSectionName);
                this.BuildGeneralCrossingSectionString(twinSection, "TW[" + crossSectionName + "]?", 2 * A, 2 * Avy, 2 * Avz, 2 * It, 2 * Iyy, 2 * Izz, 
                    twinSection.DepthPosition, offsetDepth, twinSection.PlanePosition, offsetplane, ref crossSectionString);
                sectionGeneral.Add(id, crossSectionString);
            }
            // Within each block, rows follow the insertion order of their dictionary.
            if (sectionGeneral.Count > 0)
            {
                if (modelHandler.ExportFormat == ExportFormatEnum.MGT)
                {
                    result += "*SECT-GENERAL\n";
                }
                else 
                {
                    result += "*SECT-PSCVALUE\n";
                }
                
                foreach (KeyValuePair<int, string> crossSectionEntry in sectionGeneral)
                {
                    result += crossSectionEntry.Value;
                    result += "\n";
                }
                result += "\n";
            }
            if (sectionRecognized.Count > 0)
            {
                bool isFirst = true;
                foreach (KeyValuePair<int, string> crossSectionEntry in sectionRecognized)
                {
                    int actualSectionId = crossSectionEntry.Key;
                    if (isFirst)
                    {
                        result += "*SECTION\n";
                        isFirst = false;
                    }
                    result += crossSectionEntry.Value;
                    result += "\n";
                }
                if (!isFirst)
                {
                    result += "\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Writes *CONSTRAINT with the collected rows. When merging, a node present in resultNodes
        /// is skipped if the text between the first and last comma of its old row appears between
        /// commas in the new row. Example: the old row tab, 5, comma, tab, 111000, comma, tab
        /// yields tab plus 111000, so a new row with the same code is not written again. The header
        /// comes with the first written row.
        /// </summary>
        protected string PrintNodeRestraints()
        {
            string result = string.Empty;
            if (nodeRestraintToExport.Count > 0)
            {
                string restraintStr = string.Empty;
                int nodeId = 0;
                bool isFirst = true;
                foreach (KeyValuePair<int, string> nodeRestraintsEntry in nodeRestraintToExport)
                {
                    bool skipString = false;
                    restraintStr = nodeRestraintsEntry.Value;
                    nodeId = nodeRestraintsEntry.Key;
                    if (modelHandler.Merge)
                    {
                        if (resultNodes.ContainsKey(nodeId))
                        {
                            String resultRestraintString = string.Empty;
                            String restraintString = restraintStr;
                            if (resultNodesRestraints.ContainsKey(nodeId))
                            {
                                resultRestraintString = resultNodesRestraints[nodeId];
                                int firstIndex = resultRestraintString.IndexOf(",");
                                int lastIndex = resultRestraintString.LastIndexOf(",");
                                if (firstIndex != -1 && lastIndex != -1)
                                {
                                    String restraints = resultRestraintString.Substring(firstIndex + 1, (lastIndex - firstIndex - 1));
                                    if (restraintString.Contains("," + restraints + ","))
                                    {
                                        skipString = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!skipString)
                    {
                        if (isFirst)
                        {
                            result += "*CONSTRAINT\n";
                        }
                        result += restraintStr;
                        result += "\n";
                        isFirst = false;
                    }
                }
                if (!isFirst)
                {
                    result += "\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Writes *FRAME-RLS with every collected release row; when merging, rows for discarded or
        /// replaced members are left out. The header and a trailing blank line appear whenever any
        /// release was collected, even if every row is skipped.
        /// </summary>
        protected string PrintMemberReleases()
        {
            string result = string.Empty;
            if (memberReleasesToExport.Count > 0)
            {
                result += "*FRAME-RLS\n";
                string releaseStr = string.Empty;
                int memberId = 0;
                foreach (KeyValuePair<int, string> memberReleaseEntry in memberReleasesToExport)
                {
                    releaseStr = memberReleaseEntry.Value;
                    memberId = memberReleaseEntry.Key;
                    bool skipString = false;
                    if (modelHandler.Merge)
                    {
                        if (elementDiscarded.Contains(memberId) ||
                            elementsReplaced.Contains(memberId))
                        {
                            skipString = true;
                        }
                    }
                    if (!skipString)
                    {
                        result += releaseStr;
                        result += "\n";
                    }
                }
                result += "\n";
            }
            return result;
        }

        /// <summary>
        /// Writes *ELASTICLINK with one RIGID row per link: ID, start node ID, end node ID and
        /// fixed trailing fields. A link missing a node is left out, and each missing end adds its
        /// own message, so a link lacking both ends gives two messages. The header is added at the
        /// first link, even if that link is then left out.
        /// </summary>
        protected string PrintRigidLinks()
        {
            string result = string.Empty;

            bool isFirst = true;
            foreach (KeyValuePair<int, RigidLink> rigidLinkEntry in rigidLinkToExport)
            {
                string rigidLinkString = string.Empty;
                int id = -1;
                if (isFirst)
                {
                    result += "*ELASTICLINK\n";
                    isFirst = false;
                }

                id = rigidLinkEntry.Key;
                RigidLink rigidLink = rigidLinkEntry.Value;
                bool discarded = false;
                if (rigidLink.StartNode == null)
                {
                    String msg = Localization.GetText("albl_LogRigidLinkStartSkipped");
                    msg = msg.Replace("{0}", rigidLink.ID.ToString());
                    exportErrorMessages.Add(msg);
                    discarded = true;
                }
                if(rigidLink.EndNode == null)
                {
                    String msg = Localization.GetText("albl_LogRigidLinkEndSkipped");
                    msg = msg.Replace("{0}", rigidLink.ID.ToString());
                    exportErrorMessages.Add(msg);
                    discarded = true;
                }
                if (!discarded)
                {
                    // This row starts directly with the ID, without the leading tab other blocks
                    // use.
                    rigidLinkString = rigidLink.ID.ToString();
                    rigidLinkString += ",\t" + rigidLink.StartNode.ID.ToString() + ",\t" + rigidLink.EndNode.ID.ToString();
                    rigidLinkString += ",\tRIGID,\t0,\tNO,\t0.5,\t0.5,";
                    result += rigidLinkString;
                    result += "\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Writes *OFFSET with one GLOBAL row per recorded beam end offset. Each row holds the
        /// member ID, then the start X, Y, Z and end X, Y, Z components scaled by the length
        /// multiplier, and ends with a comma.
        /// </summary>
        protected string PrintOffset()
        {
            string result = string.Empty;
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
            bool isFirst = true;
            foreach (KeyValuePair<int, BeamEndOffset> beamEndOffsetEntry in beamEndOffsets)
            {
                string endOffsetString = string.Empty;
                int id = beamEndOffsetEntry.Key;
                BeamEndOffset beamEndOffset = beamEndOffsetEntry.Value;
                if (isFirst)
                {
                    result += "*OFFSET\n";
                    isFirst = false;
                }
                endOffsetString += id.ToString();
                endOffsetString += ",\tGLOBAL" +
                    ",\t" + Utils.Format(beamEndOffset.SOX * lengthMultiplier) +
                    ",\t" + Utils.Format(beamEndOffset.SOY * lengthMultiplier) +
                    ",\t" + Utils.Format(beamEndOffset.SOZ * lengthMultiplier) +
                    ",\t" + Utils.Format(beamEndOffset.EOX * lengthMultiplier) +
                    ",\t" + Utils.Format(beamEndOffset.EOY * lengthMultiplier) +
                    ",\t" + Utils.Format(beamEndOffset.EOZ * lengthMultiplier) + ",";
                result += endOffsetString;
                result += "\n";
            }
            return result;
        }

        /// <summary>
        /// Writes every load case first, as *STLDCASE rows of name and mapped type, then a
        /// *USE-STLD line for each group followed by its loads. Point and distributed member loads
        /// share one *BEAMLOAD header, while nodal loads bring their own *CONLOAD header.
        /// </summary>
        protected string PrintLoadGroupsAndLoads()
        {
            string result = string.Empty;

            bool isFirst = true;

            if (loadGroupToExport.Count > 0)
            {
                foreach (KeyValuePair<int, LoadGroup> loadGroupEntry in loadGroupToExport)
                {
                    int loadGroupId = loadGroupEntry.Key;
                    LoadGroup loadGroup = loadGroupEntry.Value;
                    string loadGroupStr = string.Empty;
                    
                    string mappedLoadTypeStr = MapLoadType((int)loadGroup.Type);
                    
                    loadGroupStr += "\t" + loadGroup.Name + ",\t" + mappedLoadTypeStr + "," + "\n";
                    if (isFirst)
                    {
                        result += "*STLDCASE\n";
                        isFirst = false;
                    }
                    result += loadGroupStr;
                }
                foreach (KeyValuePair<int, LoadGroup> loadGroupEntry in loadGroupToExport)
                {
                    int loadGroupId = loadGroupEntry.Key;
                    LoadGroup loadGroup = loadGroupEntry.Value;

                    result += "*USE-STLD , " + loadGroup.Name + "\n";

                    // The name is lower-cased before the test, so SelfWeight and SELFWEIGHT also
                    // match. A matching group gets only a *SELFWEIGHT record, and its member and
                    // nodal loads are not written.
                    String lcName = loadGroup.Name.ToLower();
                    if (lcName.Contains("selfweight"))
                    {
                        // The MCT and MGT formats take the self-weight values on a separate line;
                        // other formats put them on the keyword line.
                        if (modelHandler.ExportFormat == ExportFormatEnum.MCT || modelHandler.ExportFormat == ExportFormatEnum.MGT)
                        {
                            result += "*SELFWEIGHT\n";
                            result += "0, 0, -1,\n";
                        }
                        else
                        {
                            result += "*SELFWEIGHT, 0, 0, -1,\n";
                        }
                    }
                    else
                    {
                        bool isFirstOne = true;
                        string pointLoads = this.GetPointLoadStringForPrint(loadGroupId);
                        if (pointLoads != string.Empty) 
                        {
                            isFirstOne = false;
                            result += "\n";
                            result += "*BEAMLOAD\n";
                            result += pointLoads;
                        }

                        // Distributed loads reuse a *BEAMLOAD header already opened by point
                        // loads, and a blank line still separates the two parts.
                        string distributedLoads = this.GetDistributedLoadStringForPrint(loadGroupId);
                        if (distributedLoads != string.Empty)
                        {
                            result += "\n";
                            if (isFirstOne)
                            {
                                result += "*BEAMLOAD\n";
                                isFirstOne = false;
                            }
                            result += distributedLoads;
                        }

                        string nodalLoads = this.GetNodalLoadStringForPrint(loadGroupId);
                        if (nodalLoads != string.Empty)
                        {
                            result += "\n";
                            result += nodalLoads;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds CONLOAD rows for the group's point loads on exported members only; loads on
        /// discarded, replaced or unknown members are dropped. The position is StartDistance
        /// divided by the member length computed from the node coordinates. That length is never
        /// zero, because zero-length members never reach memberToExport. Example: 1500 on a member
        /// from (0,0,0) to (3000,4000,0) gives 1500 / 5000 = 0.3.
        /// </summary>
        protected string GetPointLoadStringForPrint(int loadGroupId)
        {
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
            double forceMultiplier = modelHandler.GetForceMultiplierForExport(modelHandler.ActualModel.GetForceUM());
            string memberLoadStr = string.Empty;
            if (pointMemberLoadByLoadGroup.ContainsKey(loadGroupId))
            {
                List<MemberLoad> memberLoads = pointMemberLoadByLoadGroup[loadGroupId];

                foreach (MemberLoad memberLoad in memberLoads)
                {
                    if (memberToExport.ContainsKey(memberLoad.BeamId))
                    {
                        Member member = memberToExport[memberLoad.BeamId];
                        Node node1 = member.StartNode;
                        Node node2 = member.EndNode;
                        double memberLength = Math.Sqrt((node2.X - node1.X) * (node2.X - node1.X) +
                                (node2.Y - node1.Y) * (node2.Y - node1.Y) +
                                (node2.Z - node1.Z) * (node2.Z - node1.Z));
                        double startRatio = memberLoad.StartDistance / memberLength;
                        memberLoadStr += "\t";
                        memberLoadStr += memberLoad.BeamId.ToString();
                        memberLoadStr += ",\tBEAM,\tCONLOAD,\t";
                        // CSCode 0 selects the L-prefixed directions and any other value the
                        // G-prefixed ones. LoadType 7 maps to X, 8 to Y and anything else to Z.
                        if (memberLoad.CSCode == 0)
                        {
                            
                            if (memberLoad.LoadType == 7)
                            {
                                memberLoadStr += "LX";
                            }
                            else if (memberLoad.LoadType == 8)
                            {
                                memberLoadStr += "LY";
                            }
                            else
                            {
                                memberLoadStr += "LZ";
                            }
                        }
                        else
                        {
                            if (memberLoad.LoadType == 7)
                            {
                                memberLoadStr += "GX";
                            }
                            else if (memberLoad.LoadType == 8)
                            {
                                memberLoadStr += "GY";
                            }
                            else
                            {
                                memberLoadStr += "GZ";
                            }
                        }

                        memberLoadStr += ",\tNO,\tNO,\taDir[1],\t,\t,\t,";
                        memberLoadStr += Utils.Format(startRatio);
                        memberLoadStr += ",\t";
                        // Only the start value is written, scaled by the force multiplier.
                        memberLoadStr += Utils.Format((memberLoad.StartValue * forceMultiplier));
                        memberLoadStr += ",\t";
                        memberLoadStr += "0,\t0,\t0,\t0,\t0,\t0,";
                        memberLoadStr += "\n";
                    }
                }
            }
            return memberLoadStr;
        }

        /// <summary>
        /// Builds UNILOAD rows for the group's distributed loads on exported members, with start
        /// and end positions as ratios of the member length. LoadType 1 maps to X, 2 to Y, and 3 to
        /// 6 to Z. Positions are mirrored when the member's start section is a C profile. Example:
        /// length 5000 with distances 1000 and 2000 gives 0.2 and 0.4, or 0.6 and 0.8 for a C
        /// profile.
        /// </summary>
        protected string GetDistributedLoadStringForPrint(int loadGroupId)
        {
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
            double forceMultiplier = modelHandler.GetForceMultiplierForExport(modelHandler.ActualModel.GetForceUM());
            string memberLoadStr = string.Empty;
            if (distributedMemberLoadByLoadGroup.ContainsKey(loadGroupId))
            {
                List<MemberLoad> memberLoads = distributedMemberLoadByLoadGroup[loadGroupId];

                foreach (MemberLoad memberLoad in memberLoads)
                {
                    if (memberToExport.ContainsKey(memberLoad.BeamId))
                    {
                        Member member = memberToExport[memberLoad.BeamId];
                        Node node1 = member.StartNode;
                        Node node2 = member.EndNode;
                        double memberLength = Math.Sqrt((node2.X - node1.X) * (node2.X - node1.X) + 
                                (node2.Y - node1.Y) * (node2.Y - node1.Y) + 
                                (node2.Z - node1.Z) * (node2.Z - node1.Z));
                        double startRatio = memberLoad.StartDistance / memberLength;
                        double endRatio = memberLoad.EndDistance / memberLength;
                        if (member.StartSection.Type == ProfileType.C)
                        {
                            startRatio = 1.0 - memberLoad.EndDistance / memberLength;
                            endRatio = 1.0 - memberLoad.StartDistance / memberLength;
                        }
                        memberLoadStr += "\t";
                        memberLoadStr += memberLoad.BeamId.ToString();
                        memberLoadStr += ",\tBEAM,\tUNILOAD,\t";
                        if (memberLoad.CSCode == 0)
                        {

                            if (memberLoad.LoadType == 1)
                            {
                                memberLoadStr += "LX";
                            }
                            else if (memberLoad.LoadType == 2)
                            {
                                memberLoadStr += "LY";
                            }
                            else
                            {
                                memberLoadStr += "LZ";
                            }
                        }
                        else
                        {
                            if (memberLoad.LoadType == 1)
                            {
                                memberLoadStr += "GX";
                            }
                            else if (memberLoad.LoadType == 2)
                            {
                                memberLoadStr += "GY";
                            }
                            else
                            {
                                memberLoadStr += "GZ";
                            }
                        }
                        // Line load values are multiplied by the force multiplier and divided by
                        // 1000 times the length multiplier. With both multipliers at 1, a value of
                        // 5 is written as 0.005.
                        double actualStartValue = memberLoad.StartValue * forceMultiplier / (lengthMultiplier * 1e3);

                        double actualEndValue = memberLoad.EndValue * forceMultiplier / (lengthMultiplier * 1e3);
                        memberLoadStr += ",\tNO,\tNO,\taDir[1],\t,\t,\t,";
                        memberLoadStr += Utils.Format(startRatio);
                        memberLoadStr += ",\t";
                        memberLoadStr += Utils.Format(actualStartValue);
                        memberLoadStr += ",\t";
                        memberLoadStr += Utils.Format(endRatio);
                        memberLoadStr += ",\t";
                        memberLoadStr += Utils.Format(actualEndValue);
                        memberLoadStr += ",\t0,\t0,\t0,\t0,";
                        memberLoadStr += "\n";
                    }
                }
            }
            return memberLoadStr;
        }

        /// <summary>
        /// Writes the group's nodal loads under one *CONLOAD header: node ID, three forces scaled
        /// by the force multiplier, and three moments scaled by both the force and length
        /// multipliers. A group without nodal loads gives an empty string, so
        /// PrintLoadGroupsAndLoads adds nothing for it.
        /// </summary>
        protected string GetNodalLoadStringForPrint(int loadGroupId)
        {
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
            double forceMultiplier = modelHandler.GetForceMultiplierForExport(modelHandler.ActualModel.GetForceUM());
            string nodalLoadStr = string.Empty;
            if (nodalLoadByLoadGroup.ContainsKey(loadGroupId))
            {
                List<NodalLoad> nodalLoads = nodalLoadByLoadGroup[loadGroupId];
                bool isFirst = true;
                foreach (NodalLoad nodalLoad in nodalLoads)
                {
                    string loadString = string.Empty;
                    string nodeId = string.Empty;
                    string loadX = string.Empty;
                    string loadY = string.Empty;
                    string loadZ = string.Empty;
                    string loadMomentX = string.Empty;
                    string loadMomentY = string.Empty;
                    string loadMomentZ = string.Empty;
                    if (isFirst)
                    {
                        nodalLoadStr += "*CONLOAD\n";
                        isFirst = false;
                    }
                    nodeId = nodalLoad.NodeId.ToString();
                    loadX = Utils.Format(nodalLoad.Force.X * forceMultiplier);
                    loadY = Utils.Format(nodalLoad.Force.Y * forceMultiplier);
                    loadZ = Utils.Format(nodalLoad.Force.Z * forceMultiplier);
                    loadMomentX = Utils.Format(nodalLoad.Moment.X * forceMultiplier * lengthMultiplier);
                    loadMomentY = Utils.Format(nodalLoad.Moment.Y * forceMultiplier * lengthMultiplier);
                    loadMomentZ = Utils.Format(nodalLoad.Moment.Z * forceMultiplier * lengthMultiplier);
                    loadString = nodeId + ",\t" + loadX + ",\t" + loadY + ",\t" + loadZ + ",\t" + loadMomentX +
                        ",\t" + loadMomentY + ",\t" + loadMomentZ + ",";
                    nodalLoadStr += loadString;
                    nodalLoadStr += "\n";
                }
            }
            return nodalLoadStr;
        }

        /// <summary>
        /// Copies the parts of an existing file that the new export does not rewrite into fileName
        /// plus _bkp. Decisions use each line without its ';' comment and trimmed; lines that end
        /// up empty are dropped, and kept lines are written unchanged. Blocks the export
        /// regenerates are turned off, such as units, nodes, elements, materials, thicknesses,
        /// sections, colour and design data, and *ENDDATA. Load-related blocks follow
        /// loadCaseNameFound, and any other keyword block is kept.
        /// </summary>
        protected void PruneResultFile(string fileName)
        {
            string line;    //current line
            string originalLine;   //current line
            // The StreamReader constructor throws FileNotFoundException for a missing file before
            // the try block is entered, and Export treats that as nothing to merge.
            StreamReader sr = new StreamReader(fileName);                       //master result file
            StreamWriter sw = null;     // temporary result file
            List<string> lst = new List<string>();
            bool materialCode = false;
            bool loadCaseName = false;
            bool loadDefined = false;
            // loadCaseNameFound is the opposite of ManageLoads. When the new export writes loads,
            // restraints and releases, the old ones are dropped; otherwise they are carried over.
            bool loadCaseNameFound = !modelHandler.ManageLoads;
            bool writeToFile = true;
            
            try
            {
                sw = new StreamWriter(fileName + "_bkp");
                while ((line = sr.ReadLine()) != null)
                {
                    originalLine = line;
                    // Text after the first ';' is a comment, such as the Tekla ID notes written by
                    // PrintNodes and PrintMembers, and it takes no part in the decisions.
                    if (line.IndexOf(";") != -1)
                    {
                        line = line.Substring(0, line.IndexOf(";"));
                    }
                    line = line.Trim();
                    lst.Clear();
                    if (line.Length > 0)
                    {
                        // Every keyword line first switches writing back on and clears the load
                        // flags, so a block ends at the next keyword. The checks below may then
                        // switch writing off for this keyword and the lines under it.
                        if (line[0] == '*')
                        {
                            writeToFile = true;
                            materialCode = false;
                            loadCaseName = false;
                            loadDefined = false;
                            
                        }
                        if (line == "*STLDCASE")
                        {

                            writeToFile = loadCaseNameFound;
                            loadDefined = true;

                        }
                        if (line == "*UNIT")
                        {

                            writeToFile = false;
                            materialCode = false;

                        }
                        if (line == "*NODE")
                        {
                            writeToFile = false;

                        }
                        if (line == "*ELEMENT")
                        {
                            writeToFile = false;

                        }
                        if (line == "*MATERIAL")
                        {
                            writeToFile = false;

                        }
                        if (line == "*THICKNESS")
                        {
                            writeToFile = false;

                        }
                        if (line == "*SECTION")
                        {
                            writeToFile = false;

                        }
                        if (line == "*BEAMLOAD")
                        {
                            writeToFile = loadCaseNameFound;

                        }
                        if (line == "*CONSTRAINT")
                        {
                            writeToFile = loadCaseNameFound;

                        }
                        if (line == "*REBAR-MATL-CODE")
                        {
                            writeToFile = false;

                        }
                        if (line == "*SECT-COLOR")
                        {
                            writeToFile = false;

                        }
                        if (line == "*DGN-SECT")
                        {
                            writeToFile = false;

                        }
                        if (line == "*MATL-COLOR")
                        {
                            writeToFile = false;

                        }
                        if (line == "*LC-COLOR")
                        {
                            writeToFile = false;

                        }
                        if (line == "*DGN-MATL")
                        {
                            writeToFile = false;

                        }
                        if (line == "*FRAME-RLS")
                        {

                            writeToFile = loadCaseNameFound;
                        }
                        if (line == "*ENDDATA")
                        {

                            writeToFile = false;

                        }
                        if (line.StartsWith("*SELFWEIGHT"))
                        {

                            writeToFile = loadCaseNameFound;

                        }
                        // After a *USE-STLD line, the lines below it follow loadCaseNameFound
                        // until the next keyword. Keywords inside a load case, such as *BEAMLOAD,
                        // are matched again on their own.
                        if (line.IndexOf("*USE-STLD", 0) != -1)
                        {

                            loadCaseName = true;

                        }
                        // Non-keyword lines keep the flags of the last keyword, so the data rows
                        // of a *STLDCASE or *USE-STLD block follow the same decision as their
                        // header.
                        if (loadDefined | loadCaseName)
                        {

                            writeToFile = loadCaseNameFound;

                        }
                        if (loadCaseName)
                        {
                            writeToFile = loadCaseNameFound;

                        }
                        if (writeToFile)
                        {
                            sw.WriteLine(originalLine);

                        }
                    }
                }
            }
            finally
            {
                // Both streams are closed in every case, so Export can reopen the original file
                // for writing and AppendOldFile can read the backup.
                if (sr != null)
                    sr.Close();
                if (sw != null)
                    sw.Close();
            }
            
        }

        /*
        *   Appends the pruned backup of the previous file to the writer and deletes the backup
        */
        protected void AppendOldFile(StreamWriter writer, String filename)
        {
            // Any read error, including a missing backup, is swallowed, so the new blocks and
            // *ENDDATA are still written. Afterwards the backup is deleted whenever it exists, and
            // a failed delete is ignored as well.
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename + "_bkp");
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    writer.WriteLine(line);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {

                if (sr != null)
                    sr.Close();
                FileInfo info = new FileInfo(filename + "_bkp");
                if (info.Exists)
                {
                    try
                    {
                        info.Delete();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Maps a numeric load group type to a case type code: 1 to D, 2 to PS, 3 to 7 to L, 8 to
        /// 10 to USER, 11 to S, 12 to W and 13 to T. Any other value, including 0 and negatives,
        /// keeps the default D.
        /// </summary>
        protected string MapLoadType(int loadType)
        {
            string mappedLoadType = "D";
            switch (loadType)
            {
                case 1:
                    mappedLoadType = "D";
                    break;
                case 2:
                    mappedLoadType = "PS";
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    mappedLoadType = "L";
                    break;
                case 8:
                case 9:
                case 10:
                    mappedLoadType = "USER";
                    break;
                case 11:
                    mappedLoadType = "S";
                    break;
                case 12:
                    mappedLoadType = "W";
                    break;
                case 13:
                    mappedLoadType = "T";
                    break;
            }
            return mappedLoadType;

        }

        protected void BuildCrossSectionString(string sectionCodeToUse, Section section, bool recognized, 
            out bool generalSection, out string crossSectionString)
        {
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(
                modelHandler.ExternalModel != null?
                modelHandler.ExternalModel.GetLengthUM():
                modelHandler.ActualModel.GetLengthUM());
            string crossSectionTypeStr = string.Empty;
            string crossSectionName = section.Name.Replace(",", string.Empty);
            string crossSectionName2 = string.Empty;
            crossSectionString = string.Empty;
            generalSection = false;
            double offsetDepth = section.OffsetDepth * lengthMultiplier;
            double offsetPlane = section.OffsetPlane * lengthMultiplier;
            // The offsets are reset to 0.0 after being computed, so every row built here has zero
            // offset flags and values.
            offsetDepth = 0.0;
            offsetPlane = 0.0;
            switch (section.Type)
            {
                case ProfileType.SB:
                    crossSectionTypeStr = "SB";
                    BuildRecognizedUserCrossingSectionString(section, section.Name, section.Type, 
                        crossSectionTypeStr, section.H, section.B,
                        0, 0, 0, 0, 0, 0, 
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.T:
                    crossSectionTypeStr = "T";
                    BuildRecognizedUserCrossingSectionString(section, section.Name, section.Type,
                        crossSectionTypeStr, section.H, section.B,
                        section.Tw, section.Tf, 
                        0, 0, 0, 0,
                        section.DepthPosition, offsetDepth, 
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.T_INVERTED:
                    crossSectionTypeStr = "UDT";
                    double Tw = 0.0;
                    double Tf = 0.0;
                    double B = 0.0;
                    double G = 0.0;
                    double H = 0.0;
                    // Inverted T dimensions are read from the section name by
                    // ProfileController.GetDimensionsFromRCDL, not from the section fields.
                    ProfileController.GetDimensionsFromRCDL(section.Name, ref H, ref B, ref Tw, ref Tf, ref G);
                    BuildRecognizedUserCrossingSectionString(section, section.Name, section.Type,
                        crossSectionTypeStr, H, B,
                        Tw, Tf,
                        G, 0, 0, 0,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.H:
                    crossSectionTypeStr = "H";
                    if (recognized) 
                    {
                        this.BuildRecognizedCrossingSectionString(section,
                            section.Name, section.Type,
                            crossSectionTypeStr, sectionCodeToUse, 
                            section.DepthPosition, offsetDepth,
                            section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    else 
                    {
                        this.BuildRecognizedUserCrossingSectionString(section,
                            section.Name, section.Type,
                            "H", section.H, section.B,
                            section.Tw, section.Tf, 
                            section.B, section.Tf, 
                            section.R1, section.R2,
                            section.DepthPosition, offsetDepth,
                            section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    break;
                case ProfileType.I:
                    crossSectionTypeStr = "H";
                    if (recognized)
                    {
                        this.BuildRecognizedCrossingSectionString(section,
                            section.Name, section.Type,
                            crossSectionTypeStr, sectionCodeToUse,
                            section.DepthPosition, offsetDepth,
                            section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    else
                    {
                        this.BuildRecognizedUserCrossingSectionString(section,
                            section.Name, section.Type,
                            crossSectionTypeStr, section.H, 
                            section.B1 + section.B2 + section.Tw, section.Tw,
                            ((section.T1 + section.T2) / 2.0), 
                            section.B3 + section.B4 + section.Tw, 
                            ((section.T3 + section.T4) / 2.0),
                            0, 0,
                            section.DepthPosition, offsetDepth,
                            section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    break;
                case ProfileType.L:
                    crossSectionTypeStr = "L";
                    this.BuildRecognizedUserCrossingSectionString(section,
                        section.Name, section.Type,
                        crossSectionTypeStr, section.H, section.B,
                        section.Tw, section.Tf,
                        0, 0, 0, 0,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.Z:
                    generalSection = true;
                    this.BuildGeneralCrossingSectionString(section,
                        section.Name, section.A, section.Avy, section.Avz,
                        section.It, section.Iyy, section.Izz,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.C:
                    crossSectionTypeStr = "C";
                    if (recognized)
                    {
                        this.BuildRecognizedCrossingSectionString(section,
                        section.Name, section.Type,
                        crossSectionTypeStr, sectionCodeToUse, 
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    else
                    {
                        this.BuildRecognizedUserCrossingSectionString(section,
                            section.Name, section.Type,
                            "C", section.H, section.B,
                            section.Tw, section.Tf,
                            section.B, section.Tf,
                            0, 0,
                            section.DepthPosition, offsetDepth,
                            section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    break;
                case ProfileType.RECT_PIPE:
                    {
                        crossSectionTypeStr = "B";
                        // For the two named analysis applications the fifth dimension is 0. For
                        // any other it is B - Tw, so B = 200 and Tw = 10 give 190.
                        if (modelHandler.AnalysisApplicationName == "TS_MODEST_PLUGIN" || 
                            modelHandler.AnalysisApplicationName == "TS_MIDAS_PLUGIN")
                        {
                            this.BuildRecognizedUserCrossingSectionString(section,
                                section.Name, section.Type,
                                crossSectionTypeStr, section.H, section.B,
                                section.Tw, section.Tf, 
                                0, 0, 0, 0,
                                section.DepthPosition, offsetDepth,
                                section.PlanePosition, offsetPlane, ref crossSectionString);
                        }
                        else
                        {
                            this.BuildRecognizedUserCrossingSectionString(section,
                                section.Name, section.Type,
                                crossSectionTypeStr, section.H, section.B,
                                section.Tw, section.Tf,
                                section.B - section.Tw, 0, 0, 0,
                                section.DepthPosition, offsetDepth,
                                section.PlanePosition, offsetPlane, ref crossSectionString);
                        }
                    }
                    break;
                case ProfileType.SR:
                    {
                        crossSectionTypeStr = "SR";
                        this.BuildRecognizedUserCrossingSectionString(section,
                                section.Name, section.Type,
                                crossSectionTypeStr, section.H, section.B,
                                0, 0, 0, 0, 0, 0,
                                section.DepthPosition, offsetDepth,
                                section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    break;
                case ProfileType.PIPE:
                    {
                        crossSectionTypeStr = "P";
                        this.BuildRecognizedUserCrossingSectionString(section,
                                section.Name, section.Type,
                                crossSectionTypeStr, section.H, section.Tw,
                                0, 0, 0, 0, 0, 0,
                                section.DepthPosition, offsetDepth,
                                section.PlanePosition, offsetPlane, ref crossSectionString);
                    }
                    break;
                case ProfileType.USER_DEFINED:
                    crossSectionTypeStr = string.Empty;
                    generalSection = true;
                    this.BuildGeneralCrossingSectionString(section,
                        section.Name, section.A, section.Avy, section.Avz,
                        section.It, section.Iyy, section.Izz,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.UNDEFINED:
                    crossSectionTypeStr = string.Empty;
                    generalSection = true;
                    this.BuildGeneralCrossingSectionString(section,
                        section.Name, section.A, section.Avy, section.Avz,
                        section.It, section.Iyy, section.Izz,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.TWIN_L1:
                    crossSectionTypeStr = "2L";
                    // Twin profiles are written under the reduced name; TWIN_L2 passes B and H in
                    // swapped order compared with TWIN_L1.
                    this.ReduceSectionString(section.Name, ref crossSectionName2);
                    this.BuildRecognizedUserCrossingSectionString(section,
                        crossSectionName2, section.Type,
                        crossSectionTypeStr, section.H, section.B,
                        section.Tw, section.Tf,
                        section.B1, 0, 0, 0,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.TWIN_L2:
                    crossSectionTypeStr = "2L";
                    this.ReduceSectionString(section.Name, ref crossSectionName2);
                    this.BuildRecognizedUserCrossingSectionString(section,
                        crossSectionName2, section.Type,
                        crossSectionTypeStr, section.B, section.H,
                        section.Tw, section.Tf,
                        section.B1, 0, 0, 0,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.TWIN_C1:
                    crossSectionTypeStr = "2C";
                    this.ReduceSectionString(section.Name, ref crossSectionName2);
                    this.BuildRecognizedUserCrossingSectionString(section,
                        crossSectionName2, section.Type,
                        crossSectionTypeStr, section.H, section.B,
                        section.Tw, section.Tf,
                        section.B1, 0, 0, 0,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
                case ProfileType.TWIN_C2:
                    crossSectionTypeStr = "2C";
                    generalSection = true;
                    this.ReduceSectionString(section.Name, ref crossSectionName2);
                    this.BuildGeneralCrossingSectionString(section,
                        crossSectionName2, section.A, section.Avy, section.Avz,
                        section.It, section.Iyy, section.Izz,
                        section.DepthPosition, offsetDepth,
                        section.PlanePosition, offsetPlane, ref crossSectionString);
                    break;
            }
        }

        /// <summary>
        /// Builds a three-line general row starting with a space and SECT=. The first line holds
        /// the ID, VALUE, the name cut to 28 characters, the position code and flags, the offsets,
        /// warping and GEN. The second line holds A, Avy, Avz, torsion, then Izz before Iyy, and
        /// the last two lines hold zeros. The ref string is overwritten, not appended to.
        /// </summary>
        protected void BuildGeneralCrossingSectionString(Section crossSection,
            string crossSectionName, double A, double Avy, double Avz, double Ix, double Iyy, double Izz, 
            Tekla.Structures.Model.Position.DepthEnum depthPosition, double offsetDepth, 
            Tekla.Structures.Model.Position.PlaneEnum planePosition, double offsetplane,
            ref string generalSectionString)
        {
            string mappedPositionCode = this.MapTeklaPositionToMidasStringCodeForGeneral(crossSection, depthPosition, planePosition);
            generalSectionString = " SECT=\t";
            generalSectionString += crossSection.ID.ToString();
            generalSectionString += ",\tVALUE,\t";
            generalSectionString += crossSectionName.Length <= 28 ? crossSectionName : crossSectionName.Substring(0, 28);
            generalSectionString += ",\t" + mappedPositionCode;
            // The field after the position code is 0 only when the code is CC and the handler asks
            // for the neutral axis, otherwise 1. Each offset value is preceded by 1 when it is
            // non-zero and by 0 when it is zero.
            if ("CC".Equals(mappedPositionCode) && modelHandler.UseNeutralAxis)
            {
                generalSectionString += ",\t0";
            }
            else
            {
                generalSectionString += ",\t1";
            }
            generalSectionString += ",\t0";

            generalSectionString += ",\t" +
                (offsetplane != 0.0 ? "1" : "0");
            generalSectionString += ",\t" + Utils.Format(offsetplane);
            generalSectionString += ",\t" +
                (offsetDepth != 0.0 ? "1" : "0");
            generalSectionString += ",\t" + Utils.Format(offsetDepth);
            
            generalSectionString += ",\tYES";
            generalSectionString += crossSection.UseWarpingEffect ? ",\tYES" : ",\tNO";
            generalSectionString += ",\tGEN";
            generalSectionString += ",\tYES";
            generalSectionString += ",\tYES\n\t";
            generalSectionString += Utils.Format(A);
            generalSectionString += ",\t";
            generalSectionString += Utils.Format(Avy);
            generalSectionString += ",\t";
            generalSectionString += Utils.Format(Avz); 
            generalSectionString += ",\t";
            generalSectionString += Utils.Format(Ix);
            generalSectionString += ",\t";
            generalSectionString += Utils.Format(Izz);
            generalSectionString += ",\t"; 
            generalSectionString += Utils.Format(Iyy);
            generalSectionString += "\n\t"+
                "0,\t0,\t0,\t0,\t0,\t0,\t0,\t0,\t0,\t0\n";
            generalSectionString += "\t"+
                "0,\t0,\t0,\t0,\t0,\t0,\t0,\t0";
        }

        /// <summary>
        /// Appends a DBUSER row with user dimensions: ID, name, position code, the same flag and
        /// offset fields as general rows, the type code, 2, the eight dimensions P1 to P8 and two
        /// zeros. It appends with +=, so callers must pass an empty string, which
        /// BuildCrossSectionString does. Zero dimensions are written as a plain 0.
        /// </summary>
        protected void BuildRecognizedUserCrossingSectionString(Section crossSection,
            string crossSectionName, ProfileType crossSectionType, string crossSectionTypeString,
            double P1, double P2, double P3, double P4, double P5, double P6, double P7, double P8,
            Tekla.Structures.Model.Position.DepthEnum depthPosition, double offsetDepth,
            Tekla.Structures.Model.Position.PlaneEnum planePosition, double offsetplane, ref string crossSectionString)
        {
            string mappedPositionCode = this.MapTeklaPositionToMidasStringCode(crossSection, depthPosition, planePosition, crossSectionType);
            crossSectionString += crossSection.ID.ToString();
            crossSectionString += ",\t";
            crossSectionString += "DBUSER";
            crossSectionString += ",\t";
            crossSectionString += crossSectionName;
            crossSectionString += ",\t" + mappedPositionCode;
            if ("CC".Equals(mappedPositionCode) && modelHandler.UseNeutralAxis)
            {
                crossSectionString += ",\t0";
            }
            else
            {
                crossSectionString += ",\t1";
            }
            crossSectionString += ",\t0";
            crossSectionString += ",\t" +
                (offsetplane != 0.0 ? "1" : "0");
            crossSectionString += ",\t" +  Utils.Format(offsetplane);
            crossSectionString += ",\t" +
                (offsetDepth != 0.0 ? "1" : "0");
            crossSectionString += ",\t" + Utils.Format(offsetDepth);

            crossSectionString += ",\tYES";
            crossSectionString += crossSection.UseWarpingEffect ? ",\tYES" : ",\tNO";
            crossSectionString += ",\t" + crossSectionTypeString;
            crossSectionString += ",\t2";
            crossSectionString += ",\t";
            crossSectionString += (P1 == 0 ? "0" : Utils.Format(P1)); crossSectionString += ",\t";
            crossSectionString += (P2 == 0 ? "0" : Utils.Format(P2)); crossSectionString += ",\t";
            crossSectionString += (P3 == 0 ? "0" : Utils.Format(P3)); crossSectionString += ",\t";
            crossSectionString += (P4 == 0 ? "0" : Utils.Format(P4)); crossSectionString += ",\t";
            crossSectionString += (P5 == 0 ? "0" : Utils.Format(P5)); crossSectionString += ",\t";
            crossSectionString += (P6 == 0 ? "0" : Utils.Format(P6)); crossSectionString += ",\t";
            crossSectionString += (P7 == 0 ? "0" : Utils.Format(P7)); crossSectionString += ",\t";
            crossSectionString += (P8 == 0 ? "0" : Utils.Format(P8)); crossSectionString += ",\t0,\t0";
        }

        /// <summary>
        /// Appends a DBUSER catalogue row that matches the user row up to the type code, then holds
        /// 1, the catalogue code and the section name again instead of dimensions.
        /// </summary>
        protected void BuildRecognizedCrossingSectionString(Section crossSection,
            string crossSectionName, ProfileType crossSectionType, string crossSectionTypeString,
            string catalogue, 
            Tekla.Structures.Model.Position.DepthEnum depthPosition, double offsetDepth,
            Tekla.Structures.Model.Position.PlaneEnum planePosition, double offsetplane, ref string crossSectionString)
        {
            string mappedPositionCode = this.MapTeklaPositionToMidasStringCode(crossSection, depthPosition, planePosition, crossSectionType);
            crossSectionString += crossSection.ID.ToString();
            crossSectionString += ",\t";
            crossSectionString += "DBUSER";
            crossSectionString += ",\t";
            crossSectionString += crossSectionName;
            crossSectionString += ",\t" + mappedPositionCode;
            if ("CC".Equals(mappedPositionCode) && modelHandler.UseNeutralAxis)
            {
                crossSectionString += ",\t0";
            }
            else
            {
                crossSectionString += ",\t1";
            }
            crossSectionString += ",\t0";

            crossSectionString += ",\t" +
                (offsetplane != 0.0 ? "1" : "0");
            crossSectionString += ",\t" + Utils.Format(offsetplane);
            crossSectionString += ",\t" +
                (offsetDepth != 0.0 ? "1" : "0");
            crossSectionString += ",\t" + Utils.Format(offsetDepth);

            crossSectionString += ",\tYES";
            crossSectionString += crossSection.UseWarpingEffect ? ",\tYES" : ",\tNO";
            crossSectionString += ",\t" + crossSectionTypeString;
            crossSectionString += ",\t1";
            crossSectionString += ",\t" + catalogue;
            crossSectionString += ",\t" + crossSectionName;
        }

        /// <summary>
        /// Fixed row for the contour section of fake beams: a CONTORNO section of type SR at CC,
        /// with a single non-zero dimension. Only the ID varies.
        /// </summary>
        protected string BuildDummySectionStringForComplexPlate(Section crossSection)
        {
            return crossSection.ID.ToString() +
                ",\tDBUSER,\tCONTORNO, CC, 0, 0, 0, 0, 0, 0, YES, NO, SR , 2, 0.05, 0, 0, 0, 0, 0, 0, 0, 0, 0";
        }

        /// <summary>
        /// Removes decimal parts from a name: each '.' and the digits after it are dropped up to
        /// the next non-digit, which is kept, and the result is cut to 28 characters. Example:
        /// L100.5X8.25 becomes L100X8. A second dot directly after the first is kept as text, so
        /// 1..5 gives 1.5.
        /// </summary>
        protected void ReduceSectionString(string OriginalSectionString, ref string ReducedSectionString)
        {
            string newString = string.Empty;
            bool truncated = false;
            for (int j = 0; j < OriginalSectionString.Length; j++)
            {
                if (!truncated)
                {
                    if (OriginalSectionString[j] == '.')
                    {
                        truncated = true;
                    }
                    else
                        newString += OriginalSectionString[j].ToString();
                }
                else
                {
                    if (OriginalSectionString[j] != '0' &&
                        OriginalSectionString[j] != '1' &&
                        OriginalSectionString[j] != '2' &&
                        OriginalSectionString[j] != '3' &&
                        OriginalSectionString[j] != '4' &&
                        OriginalSectionString[j] != '5' &&
                        OriginalSectionString[j] != '6' &&
                        OriginalSectionString[j] != '7' &&
                        OriginalSectionString[j] != '8' &&
                        OriginalSectionString[j] != '9')
                    {
                        truncated = false;
                        newString += OriginalSectionString[j].ToString();
                    }
                }
            }
            ReducedSectionString = newString.Substring(0, Math.Min(newString.Length, 28));
        }

        /// <summary>
        /// General rows use the same position code lookup, passing USER_DEFINED as the type.
        /// </summary>
        protected string MapTeklaPositionToMidasStringCodeForGeneral(Section crossSection,
            Tekla.Structures.Model.Position.DepthEnum depthPosition,
            Tekla.Structures.Model.Position.PlaneEnum planePosition)
        {
            return this.MapTeklaPositionToMidasStringCode(crossSection, depthPosition, planePosition, ProfileType.USER_DEFINED);
        }

        /// <summary>
        /// The code comes from ProfileController.GetMidasSectionOffsetCode for the section alone;
        /// the depth, plane and type arguments do not change the result.
        /// </summary>
        protected string MapTeklaPositionToMidasStringCode(Section crossSection,
            Tekla.Structures.Model.Position.DepthEnum depthPosition, 
            Tekla.Structures.Model.Position.PlaneEnum planePosition, ProfileType crossSectionType)
        {
            return ProfileController.GetMidasSectionOffsetCode(crossSection);
        }

        /// <summary>
        /// Fixed row for the contour material of fake beams: a steel material with a fixed design
        /// code and grade. Only the ID varies.
        /// </summary>
        protected string BuildDummyMaterialStringForComplexPlate(Material material)
        {
            return material.ID.ToString() +
                ", STEEL, CONTORNO          , 0, 0, , C, NO, 0.02, 1, EN05(S)    ,            , S275";
        }
    }
}
