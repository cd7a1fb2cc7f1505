/*
 * Reads the current Tekla Structures analysis model into static dictionaries keyed by Identifier.
 * It then writes a plain-text listing of the model's nodes, parts and bar members to a file named
 * after the model with an .mgt extension. Export selects the model and runs CollectData, which
 * empties the dictionaries and refills them in a fixed order. It then runs TransferData, which
 * writes the file and records each member it meets in the members dictionary. All state is static,
 * so callers share it across calls, and GetResults finds members only after an export has run.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;
using TS_ANALYSIS_LINK_PLUGIN.Data;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using TS_ANALYSIS_LINK_PLUGIN.View;
using Point = Tekla.Structures.Geometry3d.Point;
using Solid = Tekla.Structures.Geometry3d.Solid;
using Vector = Tekla.Structures.Geometry3d.Vector;
using System.Windows.Forms;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using System.IO;
using System.Diagnostics.Eventing.Reader;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.Graphics;
using System.Runtime.Remoting;

namespace TS_ANALYSIS_LINK_PLUGIN.Handler
{
    /// <summary>
    /// Static facade over shared state; the DataHandler object itself holds no fields and only
    /// marks, through the instance field, that the handler has been created.
    /// </summary>
    public sealed class DataHandler
    {
        private static DataHandler instance;

        /// <summary>
        /// There is one dictionary per analysis object type, each keyed by the object's own
        /// Identifier; each CollectData run clears and refills nodes, parts, bars, the load
        /// dictionaries and loadCombinations.
        /// </summary>
        private static readonly Dictionary<Identifier, AnalysisNode> nodes = new Dictionary<Identifier, AnalysisNode>();
        private static readonly Dictionary<Identifier, AnalysisPart> parts = new Dictionary<Identifier, AnalysisPart>();
        /// <summary>
        /// Filled only by TransferData, through the indexer so a member met again overwrites
        /// itself. CollectData never clears it, so entries from earlier exports remain and
        /// GetResults iterates them all.
        /// </summary>
        private static readonly Dictionary<Identifier, AnalysisMember> members = new Dictionary<Identifier, AnalysisMember>();
        private static readonly Dictionary<Identifier, AnalysisBar> bars = new Dictionary<Identifier, AnalysisBar>();
        private static readonly Dictionary<Identifier, AnalysisArea> areas = new Dictionary<Identifier, AnalysisArea>();
        /// <summary>
        /// Keyed by the diaphragm's master node ID rather than its own ID, so at most one diaphragm
        /// is kept per master node.
        /// </summary>
        private static readonly Dictionary<Identifier, AnalysisRigidDiaphragm> rigidDiaphragms = new Dictionary<Identifier, AnalysisRigidDiaphragm>();
        private static readonly Dictionary<Identifier, AnalysisLoadGroup> loadGroups = new Dictionary<Identifier, AnalysisLoadGroup>();
        private static readonly Dictionary<Identifier, AnalysisDecomposedNodeLoad> nodeLoads = new Dictionary<Identifier, AnalysisDecomposedNodeLoad>();
        private static readonly Dictionary<Identifier, AnalysisDecomposedBarLoad> barLoads = new Dictionary<Identifier, AnalysisDecomposedBarLoad>();
        private static readonly Dictionary<Identifier, AnalysisDecomposedAreaLoad> areaLoads = new Dictionary<Identifier, AnalysisDecomposedAreaLoad>();
        private static readonly Dictionary<Identifier, AnalysisDecomposedSelfweightLoad> selfWeightLoads = new Dictionary<Identifier, AnalysisDecomposedSelfweightLoad>();
        private static readonly Dictionary<Identifier, AnalysisDecomposedTemperatureLoad> temperatureLoads = new Dictionary<Identifier, AnalysisDecomposedTemperatureLoad>();
        private static readonly Dictionary<Identifier, AnalysisDecomposedMemberLoad> memberLoads = new Dictionary<Identifier, AnalysisDecomposedMemberLoad>();
        private static readonly Dictionary<Identifier, AnalysisLoadCombination> loadCombinations = new Dictionary<Identifier, AnalysisLoadCombination>();

        /// <summary>
        /// Filled by LoadMaterialMapping with one entry per three-field line, skipping entries that
        /// MaterialParameter equality finds already present.
        /// </summary>
        private static readonly List<MaterialParameter> materialParameters = new List<MaterialParameter>();
        /// <summary>
        /// Maps the first field of a profile mapping line to its second and third fields joined by
        /// a space.
        /// </summary>
        private static readonly Dictionary<string, string> profileParameters = new Dictionary<string, string>();

        /// <summary>
        /// Guards lazy creation of instance in the Instance getter.
        /// </summary>
        private static readonly object padLock = new object();
        /// <summary>
        /// Source for every collector and for the output file name; Export, OpenApplication and
        /// GetResults call Select on it to load its data.
        /// </summary>
        private static AnalysisModel analysisModel = new AnalysisModel();
        /// <summary>
        /// Set only after the profile file is read to the end, so the file is read once per
        /// process, while a failed read leaves it false and the next call retries.
        /// </summary>
        private static bool profileMappingLoaded;

        /// <summary>
        /// Write-only; assign the analysis model here before Export or GetResults, since they
        /// select and read whatever model this field holds.
        /// </summary>
        public static AnalysisModel AnalysisModel
        {
            set
            {
                analysisModel = value;
            }
        }

        /// <summary>
        /// Creates the single DataHandler under padLock on first read and returns that same object
        /// on every later read.
        /// </summary>
        private static DataHandler Instance
        {
            get
            {
                lock (padLock)
                {
                    return instance ?? (instance = new DataHandler());
                }
            }
        }

        /// <summary>
        /// Runs one export: selects the analysis model, collects all objects, writes the file and
        /// logs start, end and elapsed time.
        /// </summary>
        public static void Export(ModelHandler modelHandler)
            {
            MessageBox.Show("export");
            Console.WriteLine("export");
            if (Instance == null)
            {
                instance = new DataHandler();
            }
            else
            {
                // Select loads the analysis model's data from Tekla Structures so the collectors
                // below enumerate its current nodes, parts and loads.
                analysisModel.Select();
            }
            // The timing messages use the Info level, so with LoggingHandler's default Error level
            // they are not shown.
            DateTime started = DateTime.Now;
            LoggingHandler.WriteToLog("Transfer started: " + started.ToShortTimeString(), LoggingHandler.LogLevel.Info);
            // CollectData must run first, because TransferData writes only what the dictionaries
            // already hold.
            CollectData();
            TransferData();
            DateTime ended = DateTime.Now;
            LoggingHandler.WriteToLog("Transfer ended: " + ended.ToShortTimeString(), LoggingHandler.LogLevel.Info);
            // The int cast truncates, so a transfer of 12.9 s is logged as 12 s.
            LoggingHandler.WriteToLog("Elapsed time: " + ((int)(ended - started).TotalSeconds).ToString() + " s", LoggingHandler.LogLevel.Info);
            // Blocks until a line is read from standard input before Export returns.
            Console.ReadLine();
            }

        /// <summary>
        /// Acts only while the instance field is still null: the first call creates the handler and
        /// selects the model, and later calls do nothing.
        /// </summary>
        public static void OpenApplication()
            {
            // Tests the field, not the Instance property, so a handler already created through
            // Instance by Export or GetResults turns this call into a no-op.
            if (instance == null)
            {
                instance = new DataHandler();
                analysisModel.Select();
            }
        }

        /// <summary>
        /// Reading Instance creates the handler if absent; the static dictionaries are left as they
        /// are.
        /// </summary>
        public static void CloseApplication()
        {
            if (Instance == null)
            {
                instance = new DataHandler();
            }

        }

        /// <summary>
        /// Refreshes the collected data and queries one result per member recorded by an earlier
        /// TransferData. It then inserts a fixed beam into the model and commits it.
        /// </summary>
        public static void GetResults()
        {
            if (Instance == null)
            {
                instance = new DataHandler();
            }
            else
            {
                analysisModel.Select();
            }

            // CollectData neither clears nor fills members, so the loop below sees only members
            // recorded by earlier exports; with none recorded, no query is made.
            CollectData();


            foreach (var item in members)
            {
                // ID.ID is the integer form of the member's Identifier and becomes the result's
                // object ID.
                var code = members[item.Key].ID.ID;
                // Each query asks for the XX bending moment at the member's beginning point, with
                // all coordinates zero and a position tolerance of 0.1.
                AnalysisResult analysisResult = new AnalysisResult();
                analysisResult.ObjectType = AnalysisResult.ObjectTypeEnum.MEMBER;
                analysisResult.ObjectId = code;
                analysisResult.LoadCase = -3;
                analysisResult.Position = AnalysisResult.ResultPositionEnum.BEGINNING_POINT;
                analysisResult.PositionCoordX = 0.0;
                analysisResult.PositionCoordY = 0.0;
                analysisResult.PositionCoordZ = 0.0;
                analysisResult.PositionTolerance = 0.1;
                analysisResult.ValueType = AnalysisResult.ValueTypeEnum.BENDING_MOMENT_XX;
                var res = analysisResult.QueryAnalysisResult();
            }

            // Inserts one beam from the origin to (1000, 0, 0) with profile HEA300 and material
            // S235JR, then commits the change to the open model.
            Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
            Beam beam = new Beam();

            beam.StartPoint = new Point(0.0, 0.0, 0.0);
            beam.EndPoint = new Point(1000.0, 0.0, 0.0);
            beam.Profile.ProfileString = "HEA300";
            beam.Material.MaterialString = "S235JR";
            beam.Insert();

            model.CommitChanges();
            
            }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each dictionary is cleared before the
        /// collectors refill it; without this a second run would throw on the first node already
        /// present.
        /// </summary>
        private static void CollectData()
        {
            nodes.Clear();
            parts.Clear();
            bars.Clear();
            nodeLoads.Clear();
            barLoads.Clear();
            areaLoads.Clear();
            selfWeightLoads.Clear();
            temperatureLoads.Clear();
            memberLoads.Clear();
            loadCombinations.Clear();
            // GetBarsAndAreas walks AnalysisParts again after GetParts, and GetLoads and
            // GetLoadCombinations query by analysisModel.AnalysisModelName, so the model must
            // already be selected.
            GetNodes();
            GetParts();
            GetBarsAndAreas();
            GetAnalysisLoadGroups();
            GetLoads();
            GetLoadCombinations();
        }

        /// <summary>
        /// Adds every node under its ID, where a repeated ID would make Add throw, and echoes each
        /// node to the console with its label number and position.
        /// </summary>
        private static void GetNodes()
        {
            foreach (AnalysisNode node in analysisModel.AnalysisNodes)
            {
                nodes.Add(node.ID, node);
                Console.WriteLine(
                    "node id:" + node.ID + " " +
                        node.Label.Number.ToString() + " " +
                        node.Position.ToString()
                        );
            }
        }

        /// <summary>
        /// Stores each analysis part and looks up the modelling part behind it through PartID.
        /// Parts whose PROFILE_TYPE report property is "B" are reported as plates, with the vertex
        /// count printed when they are contour plates.
        /// </summary>
        private static void GetParts() {
            Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
            foreach (AnalysisPart part in analysisModel.AnalysisParts)
            {
                parts.Add(part.ID, part);
                Console.WriteLine(
                    "node id:" + part.ID + " " +
                    part.PartID + " " +
                    part.Profile.ID
                    );

                int partId = part.PartID.ID;
                Part partModel = model.SelectModelObject(new Identifier(partId)) as Part;
                String reportValue = string.Empty;
                // GetReportProperty writes the property value into reportValue through ref;
                // reportValue starts as an empty string.
                partModel.GetReportProperty("PROFILE_TYPE", ref reportValue);
                if (reportValue == "B")
                {
                    Console.WriteLine("la parte {0} è una piastra", partId);
                    if (partModel is ContourPlate contourPlate)
                    {
                        Console.WriteLine("è una contour plate con {0} vertici", contourPlate.Contour.ContourPoints.Count);
                    }
                    }

                }
            }

        private static void GetBarsAndAreas() {
            // Rewinds AnalysisParts, which GetParts has already walked, before enumerating it
            // again.
            analysisModel.AnalysisParts.Reset();
            foreach (AnalysisPart part in analysisModel.AnalysisParts)
            {
                // Collects the bars of every part into one dictionary; a bar ID seen twice would
                // make Add throw.
                foreach (AnalysisBar bar in part.AnalysisBars)
                {
                    bars.Add(bar.ID, bar);
                }
            }
        }
        

        /// <summary>
        /// Records the area's rigid diaphragm only when its master node is valid and it has at
        /// least one slave node. A later diaphragm with the same master node is ignored, so the
        /// first one wins.
        /// </summary>
        private static void GetRigidDiaphragms(AnalysisArea area)
        {
            if(area.RigidDiaphragm == null)
            {
                return;
            }
            else
            {
                if(area.RigidDiaphragm.MasterNodeID.IsValid() && area.RigidDiaphragm.SlaveNodeIDs.Count > 0)
                {
                    if (!rigidDiaphragms.ContainsKey(area.RigidDiaphragm.MasterNodeID))
                    {
                        rigidDiaphragms.Add(area.RigidDiaphragm.MasterNodeID, area.RigidDiaphragm);
                    }
                } 
                return;
            }
        }

        private static void GetAnalysisLoadGroups() {
        }

            /// <summary>
            /// Collects six kinds of decomposed loads of the selected model, one type after
            /// another. It throws System.ApplicationException when there is no connection to Tekla
            /// Structures and returns early when no selector is available.
            /// </summary>
            private static void GetLoads()
        {
            Analysis analysis = new Analysis();
            if (!analysis.GetConnectionStatus())
            {
                throw new System.ApplicationException("No connection to TS.");
            }
            AnalysisObjectSelector analysisObjectSelector = analysis.GetAnalysisObjectSelector();
            AnalysisObjectEnumerator analysisObjectEnumerator;
            if (analysisObjectSelector == null)
            {
                return;
            }

                    //decomposed node load
                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_NODALLOAD, analysisModel.AnalysisModelName);

                    // A null enumerator returns from the whole method, so every load type after
                    // this one stays empty for this run.
                    if(analysisObjectEnumerator == null)
                        {
                        return;
                        }
                    analysisObjectEnumerator.Reset();

                    foreach (AnalysisDecomposedNodeLoad analysisDecomposedNodeLoad in analysisObjectEnumerator)
                    {
                    
                        // ContainsKey keeps the first load met for an ID, so a repeated ID is
                        // skipped instead of throwing; the same rule holds for each load type
                        // below.
                        if (!nodeLoads.ContainsKey(analysisDecomposedNodeLoad.ID))
                        {
                            nodeLoads.Add(analysisDecomposedNodeLoad.ID, analysisDecomposedNodeLoad);
                        }
                    }

            //decomposed bar load
                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_BARLOAD, analysisModel.AnalysisModelName);
            if(analysisObjectEnumerator == null)
            {
                return;
            }

                    analysisObjectEnumerator.Reset();
                    foreach (AnalysisDecomposedBarLoad analysisDecomposedBarLoad in analysisObjectEnumerator)
                    {
                        
                        if (!barLoads.ContainsKey(analysisDecomposedBarLoad.ID))
                        {
                            barLoads.Add(analysisDecomposedBarLoad.ID, analysisDecomposedBarLoad);
                        }
                    }

            //decomposed area load
                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_AREALOAD, analysisModel.AnalysisModelName);
            if(analysisObjectEnumerator == null)
            {
                return;
            }
                    analysisObjectEnumerator.Reset();
                    foreach (AnalysisDecomposedAreaLoad analysisDecomposedAreaLoad in analysisObjectEnumerator)
                    {
                        
                        if (!areaLoads.ContainsKey(analysisDecomposedAreaLoad.ID))
                        {
                            areaLoads.Add(analysisDecomposedAreaLoad.ID, analysisDecomposedAreaLoad);
                        }
                    }
                //decomposed selfweight load
                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_SELFWEIGHT_LOAD, analysisModel.AnalysisModelName);
            if(analysisObjectEnumerator == null)
            {
                return;
            }

                    analysisObjectEnumerator.Reset();
                    foreach (AnalysisDecomposedSelfweightLoad analysisDecomposedSelfweightLoad in analysisObjectEnumerator)
                    {
                        
                        if (!selfWeightLoads.ContainsKey(analysisDecomposedSelfweightLoad.ID))
                        {
                            selfWeightLoads.Add(analysisDecomposedSelfweightLoad.ID, analysisDecomposedSelfweightLoad);
                        }
                    }

            //decomposed temperature load
                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_TEMPERATURE_LOAD, analysisModel.AnalysisModelName);
            if(analysisObjectEnumerator == null)
            {
                return;
            }
                    analysisObjectEnumerator.Reset();
                    foreach (AnalysisDecomposedTemperatureLoad analysisDecomposedTemperatureLoad in analysisObjectEnumerator)
                    {
                        
                        if (!temperatureLoads.ContainsKey(analysisDecomposedTemperatureLoad.ID))
                        {
                            temperatureLoads.Add(analysisDecomposedTemperatureLoad.ID, analysisDecomposedTemperatureLoad);
                        }
                    }

            //decomposed member load
                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSED_MEMBERLOAD, analysisModel.AnalysisModelName);
            if(analysisObjectEnumerator == null)
            {
                return;
            }

                    analysisObjectEnumerator.Reset();
                    foreach (AnalysisDecomposedMemberLoad analysisDecomposedMemberLoad in analysisObjectEnumerator)
                    {
                        
                        if (!memberLoads.ContainsKey(analysisDecomposedMemberLoad.ID))
                        {
                            memberLoads.Add(analysisDecomposedMemberLoad.ID, analysisDecomposedMemberLoad);
                        }
                    }

            //experimental loads
            analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.EXPERIMENTALMODEL, analysisModel.AnalysisModelName);
            if(analysisObjectEnumerator == null)
            {
                return;
            }
        }
        /// <summary>
        /// Collects load combinations of the selected model through a new Analysis selector,
        /// returning without change when the selector or the enumerator is null.
        /// </summary>
        private static void GetLoadCombinations() {
            Analysis analysis = new Analysis();
            AnalysisObjectSelector analysisObjectSelector = analysis.GetAnalysisObjectSelector();
            AnalysisObjectEnumerator analysisObjectEnumerator;
            if (analysisObjectSelector == null)
            {
                return;
            }


                    analysisObjectEnumerator = analysisObjectSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.LOADCOMBINATION, analysisModel.AnalysisModelName);

                    if(analysisObjectEnumerator == null)
                        {
                        return;
                        }

                    analysisObjectEnumerator.Reset();

                foreach (AnalysisLoadCombination analysisLoadCombination in analysisObjectEnumerator)
                {
                    // Add is used without a ContainsKey check, so two combinations with the same
                    // ID would throw ArgumentException.
                    loadCombinations.Add(analysisLoadCombination.ID, analysisLoadCombination);
                }

            return;
            
        }
        /// <summary>
        /// Reads the material mapping file whose path Tools.UtilRegGetStringValue returns for
        /// applicationName and the MaterialMappingFile key. Each line that splits into exactly
        /// three substrings becomes a MaterialParameter.
        /// </summary>
        private static void LoadMaterialMapping(String applicationName)
        {
            // The list is cleared first, so after a read that fails midway it holds only the
            // entries read before the failure.
            materialParameters.Clear();
            StreamReader file = null;
            try
            {
                file = new StreamReader(Tools.UtilRegGetStringValue(applicationName, "MaterialMappingFile"));
                string readline;
                while (!file.EndOfStream)
                {
                    readline = file.ReadLine();
                    if (Tools.UtilIsEmptyOrCommentLine(readline))
                    {
                        continue;
                    }
                    List<string> materialStrings = new List<string>();
                    // Lines that UtilGetSubStrings cannot split, or that split into other than
                    // three substrings, are skipped silently.
                    if (!Tools.UtilGetSubStrings(readline, materialStrings) || materialStrings.Count != 3)
                    {
                        continue;
                    }
                    MaterialParameter materialParameter = new MaterialParameter(materialStrings[0], materialStrings[1], materialStrings[2]);
                    if (!materialParameters.Contains(materialParameter))
                    {
                        materialParameters.Add(materialParameter);
                    }
                }
                file.Close();
            }
            catch (Exception ex)
            {
                // Any exception, not only a missing file, is logged at Error level with this text.
                LoggingHandler.WriteToLog("Material mapping file not found.\n" + ex, LoggingHandler.LogLevel.Error);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Reads the profile mapping file once, mapping the first substring of each valid line to
        /// the second and third joined by a space; for substrings A, B and C the entry is A mapped
        /// to "B C".
        /// </summary>
        private static void LoadProfileMapping(String applicationName)
        {
            if (profileMappingLoaded)
            {
                return;
            }
            profileParameters.Clear();
            StreamReader file = null;
            try
            {
                file = new StreamReader(Tools.UtilRegGetStringValue(applicationName, "ProfileMappingFile"));
                string readline;
                while (!file.EndOfStream)
                {
                    readline = file.ReadLine();
                    // Every raw line, comment lines included, is logged at Info level before
                    // filtering.
                    LoggingHandler.WriteToLog(readline, LoggingHandler.LogLevel.Info);
                    if (Tools.UtilIsEmptyOrCommentLine(readline))
                    {
                        continue;
                    }
                    List<string> profileStrings = new List<string>();
                    if (!Tools.UtilGetSubStrings(readline, profileStrings) || profileStrings.Count != 3)
                    {
                        continue;
                    }
                    String key = profileStrings[0];
                    String value = string.Concat(profileStrings[1], " ", profileStrings[2]);
                    // The first line for a key wins, and later lines with the same key are
                    // ignored.
                    if (!profileParameters.ContainsKey(key))
                    {
                        profileParameters.Add(key, value);
                    }
                }
                file.Close();
                profileMappingLoaded = true;
            }
            catch (Exception ex)
            {
                LoggingHandler.WriteToLog("Profile mapping file not found.\n" + ex, LoggingHandler.LogLevel.Error);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Writes nodes, parts and bar members, one line each, to AnalysisModelName plus ".mgt".
        /// The relative name resolves against the current working directory, and an existing file
        /// is overwritten.
        /// </summary>
        private static void TransferData()
        {
            FileInfo fileInfo = new FileInfo(analysisModel.AnalysisModelName + ".mgt");
            StreamWriter sw = new StreamWriter(fileInfo.FullName);
            try
            {
                foreach (AnalysisNode node in nodes.Values)
                {
                    sw.WriteLine(
                    "node id:" + node.ID + " " +
                        node.Label.Number.ToString() + " " +
                        node.Position.ToString()
                        );

                }

                foreach (AnalysisPart part in parts.Values){
                    sw.WriteLine(
                    "part id:" + part.ID + " " +
                    part.PartID + " " +
                    part.Profile.ID
                    );
                }
                foreach (AnalysisBar bar in bars.Values)
                {
                    // A bar's start node is the label of its first position and its end node the
                    // label of its last, since each later position overwrites endNode; a bar with
                    // one position keeps endNode -1 and one with none keeps both at -1.
                    int startNode = -1;
                    int endNode = -1;
                    int posCounter = 0;
                    foreach (AnalysisPosition pos in bar.Positions)
                    {
                        if(posCounter == 0)
                        {
                            startNode = pos.Node.Label.Number;
                        }
                        else
                        {
                            endNode = pos.Node.Label.Number;
                        }
                        posCounter++;
                    }
                    // Each member of the bar is recorded in members and written with the bar's
                    // node labels, so a member listed under two bars is written twice but stored
                    // once.
                    foreach (AnalysisMember member in bar.Members)
                    {
                        members[member.ID] = member;
                        sw.WriteLine("member id:" + member.Label.Number.ToString() + 
                            " start " + member.Start.Profile.ID +
                            " end " + member.End.Profile.ID +
                            " material " + member.Material.ID +
                            " snode " + startNode +
                            " eNode " + endNode);
                    }
                    
                }
            }
            finally
            {
                // Closing in finally flushes and releases the file even when a write throws
                // partway through.
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

    }
}
