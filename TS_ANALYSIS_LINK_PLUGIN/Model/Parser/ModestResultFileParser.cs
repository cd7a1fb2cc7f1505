/*
 * Parses a line-based result file whose sections start with "*" headers into an
 * AnalysisDesignModel. ReadFile clears the maps, joins lines ending with "\" to the next line,
 * strips ";" comments, routes each data line to the reader for the current section, and at the end
 * groups the plate lines. The Build methods then turn the stored rows into model objects. Nodes,
 * materials, sections and thicknesses are built before elements and plates because plates look
 * them up in the result model. Loads and member releases are built only when the model handler
 * asks for loads.
 */
using System.Collections.Generic;
using System;
using System.IO;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using TS_ANALYSIS_LINK_PLUGIN.Model.Parser;
namespace TS_ANALYSIS_LINK_PLUGIN.Model.Parser
{
    public class ModestResultFileParser : ResultFileParser
    {
        /// <summary>
        /// Raw plate lines in file order, kept until the whole file is read so
        /// AnalyzeBidimensionalSection can group them.
        /// </summary>
        protected List<string> bidimensionalSection = new List<string>();
        /// <summary>
        /// Plate id mapped to its thickness id and its distinct node ids in first-seen order.
        /// </summary>
        protected Dictionary<int, Tuple<int, List<int>>> bidimensionalHash = new Dictionary<int, Tuple<int, List<int>>>();
              

        public ModestResultFileParser(ModelHandler modelHandler)
            : base(modelHandler)
        {

        }

        /// <summary>
        /// Multipliers reset to 1 and a fresh model is created before reading. The build steps run
        /// even when reading failed, but the method then returns null. An empty file also returns
        /// null, because success is set only once a line has been read.
        /// </summary>
        public override AnalysisDesignModel ParseResultFile(string file, ModelHandler modelHandler)
        {
            lengthMultiplier = 1;
            forceMultiplier = 1;
            resultModel = new AnalysisDesignModel(modelHandler.AnalysisApplicationName);

            bool fileRead = false;

            fileRead = ReadFile(file, modelHandler);

            BuildNodes();
            BuildMaterials();
            BuildSections();
            // Calls this class's BuildThickness, which reads a material id column. It hides rather
            // than overrides the base method, and the call binds to it because the call is made
            // from this class.
            BuildThickness();
            BuildLoadGroup();
            BuildElements();
            BuildBidimensionals();

            if (modelHandler.ManageLoads)
            {

                // Loads and member releases are built only when ManageLoads is set.
                BuildMemberLoads();
                BuildMemberReleases(modelHandler);
                BuildNodalLoads();
            }

            if (fileRead)
                return resultModel;
            else
                return null;
        }

        protected bool ReadFile(string file, ModelHandler modelHandler)
        {
            // Clearing first keeps a second parse from mixing rows with the previous file's rows.
            ClearMaps();
            bool success = false;
            StreamReader reader = null;
            // Name from the latest *USE-STLD header, passed to every beam and nodal load row after
            // it; it stays empty until such a header appears.
            string loadCase = string.Empty;

            try
            {
                reader = new StreamReader(file);

                string line = string.Empty;

                bool nextIsSectionSection = false;
                bool nextIsThicknessSection = false;
                bool nextIsMemberReleasesSection = false;
                bool nextIsUnitSection = false;
                bool nextIsMaterialSection = false;
                bool nextIsElementSection = false;
                bool nextIsBidimensionalSection = false;
                bool nextIsNodalCoordinatesSection = false;
                bool nextIsBeamLoad = false;
                bool nextIsNodeLoad = false;
                bool nextIsNodeRestraintSection = false;
                bool nextIsSectionGeneralSection = false;
                bool nextIsOffsetSection = false;
                bool nextIsEndDataSection = false;
                bool nextIsModifySectionUselist = false;
                bool nextIsLoadCase = false;
                bool nextIsUseStld = false;

                // countTableName and lastSection are carried across lines by ref so
                // ReadSectionGeneralSection can continue state between rows.
                int countTableName = 0;
                Section lastSection = null;
                // Pending text of a line ending with "\", put in front of the next line read.
                string lastLine = string.Empty;

                while ((line = reader.ReadLine()) != null)
                {

                    success = true;

                    string cLine = line.Trim();
                    if (lastLine != string.Empty)
                    {
                        line = lastLine + line;
                        lastLine = string.Empty;
                    }

                    // Text from ";" onward is cut off as a comment except in the element section.
                    // A line starting with ";" becomes empty and is skipped.
                    if (line.Contains(";"))
                    {
                        if (!(nextIsElementSection))
                        {
                            line = line.Substring(0, line.IndexOf(";")).Trim();
                        }
                    }

                    if (line.Length > 0)
                    {
                        // A header clears every section flag and then sets the one matching its
                        // prefix, so data after an unrecognised header is ignored until a known
                        // header appears.
                        if (line[0] == '*')
                        {
                            nextIsSectionSection = false;
                            nextIsThicknessSection = false;
                            nextIsElementSection = false;
                            nextIsMemberReleasesSection = false;
                            nextIsUnitSection = false;
                            nextIsMaterialSection = false;
                            nextIsNodalCoordinatesSection = false;
                            nextIsEndDataSection = false;
                            nextIsNodeRestraintSection = false;
                            nextIsBeamLoad = false;
                            nextIsNodeLoad = false;
                            nextIsSectionGeneralSection = false;
                            nextIsBidimensionalSection = false;
                            nextIsOffsetSection = false;
                            nextIsLoadCase = false;
                            nextIsUseStld = false;


                            if (line.StartsWith("*UNIT"))
                                nextIsUnitSection = true;
                            if (line.StartsWith("*SECTION"))
                                nextIsSectionSection = true;
                            if (line.StartsWith("*MATERIAL"))
                                nextIsMaterialSection = true;
                            if (line.StartsWith("*ELEMENT"))
                                nextIsElementSection = true;
                            // Both header prefixes lead to the plate section.
                            if (line.StartsWith("*BIDI") || line.StartsWith("*FINE"))
                                nextIsBidimensionalSection = true;
                            if (line.StartsWith("*NODE"))
                                nextIsNodalCoordinatesSection = true;
                            if (line.StartsWith("*ENDDATA"))
                                nextIsEndDataSection = true;
                            if (line.StartsWith("*CONSTRAINT"))
                                nextIsNodeRestraintSection = true;
                            if (line.StartsWith("*FRAME-RLS"))
                                nextIsMemberReleasesSection = true;

                            if (line.StartsWith("*TIPO"))
                                nextIsThicknessSection = true;

                            if (line.StartsWith("*BEAMLOAD"))
                                nextIsBeamLoad = true;
                            if (line.StartsWith("*CONLOAD"))
                                nextIsNodeLoad = true;
                            if (line.StartsWith("*SECT-GENERAL") || line.StartsWith("*SECT-PSCVALUE"))
                                nextIsSectionGeneralSection = true;
                            if (line.StartsWith("*OFFSET"))
                                nextIsOffsetSection = true;
                            if (line.StartsWith("*STLDCASE"))
                            {
                                nextIsLoadCase = true;
                                nextIsModifySectionUselist = true;
                                nextIsUseStld = false;
                            }

                            // Example: "*USE-STLD, DEAD" splits into "*USE-STLD" and " DEAD", so
                            // loadCase becomes "DEAD".
                            if (line.StartsWith("*USE-STLD"))
                            {
                                nextIsUseStld = true;
                                string[] chunks = line.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

                                if (chunks.Length > 1)
                                {
                                    loadCase = chunks[1].Trim();
                                }
                            }

                        }
                        else if (line[0] == ';')
                        {
                            continue;
                        }
                        else if (line.EndsWith("\\"))
                        {
                            line = line.Remove(line.LastIndexOf('\\'));
                            lastLine = line;
                        }
                        else
                        {
                            // The first flag that is set decides which reader gets the line; the
                            // header check above leaves at most one of these flags set.
                            if (nextIsUnitSection)
                            {
                                ReadUnitSection(line, modelHandler);
                            }
                            else if (nextIsSectionSection)
                                ReadSectionSection(reader, line);
                            else if (nextIsMaterialSection)
                                ReadMaterialSection(line);
                            else if (nextIsElementSection)
                                ReadElementSection(line);
                            else if (nextIsBidimensionalSection)
                                ReadBidimensionalSection(line);
                            else if (nextIsSectionGeneralSection)
                                ReadSectionGeneralSection(line, ref lastSection, ref countTableName);
                            else if (nextIsNodalCoordinatesSection)
                                ReadNodeSection(line);
                            else if (nextIsMemberReleasesSection)
                                ReadMemberReleasesSection(line, ref reader);
                            else if (nextIsBeamLoad)
                                ReadBeamLoadSection(line, loadCase);
                            else if (nextIsNodeLoad)
                                ReadNodeLoadSection(line, loadCase);
                            else if (nextIsNodeRestraintSection)
                                ReadNodeRestraintsSection(line);
                            else if (nextIsThicknessSection)
                                ReadThicknessSection(line);
                            else if (nextIsOffsetSection)
                                ReadOffsetSection(line);
                            else if (nextIsLoadCase)
                                ReadLoadCase(line);
                        }
                    }
                }

                // Runs after the loop because grouping needs every plate line. It is inside the
                // try, so a non-numeric plate value makes ReadFile return false.
                AnalyzeBidimensionalSection();

            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                success = false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return success;
        }

        /// <summary>
        /// Plate lines and groups are cleared together with the base maps so nothing survives
        /// between parses.
        /// </summary>
        protected override void ClearMaps()
        {
            bidimensionalSection.Clear();
            bidimensionalHash.Clear();
            base.ClearMaps();
        }

        /// <summary>
        /// Rows with at least three fields are stored under the integer id in the first field.
        /// </summary>
        protected override void ReadThicknessSection(string line)
        {
            string[] chunks = line.Split("," .ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            if (chunks.Length >= 3)
            {
                int id = System.Convert.ToInt32(chunks[0].Trim());
                thicknessHash.Add(id, chunks);
            }
        }

        /// <summary>
        /// Lines are kept unparsed; AnalyzeBidimensionalSection splits them later.
        /// </summary>
        protected void ReadBidimensionalSection(string line)
        {

            if (!String.IsNullOrEmpty(line))
            {
                bidimensionalSection.Add(line);
            }          

        }


        /// <summary>
        /// Splits plate lines into groups. A one-value line appends its value, and a two-value line
        /// appends both values. A one-value line that follows a two-value line closes the current
        /// group and starts a new one. Lines with three or more fields are ignored.
        /// </summary>
        protected void AnalyzeBidimensionalSection()
        {
            bool bPreviousLineHadFromTo = false;
            List<int> line = new List<int>();
            List<List<int>> previousLines = new List<List<int>>();

            foreach (string str in bidimensionalSection)
            {
                if (!String.IsNullOrEmpty(str))
                {
                    string[] idLimits = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (idLimits.Length == 1)
                    {
                        if (bPreviousLineHadFromTo)
                        {
                            if (line.Count > 0)
                            {
                                previousLines.Add(line);
                            }
                            line = new List<int>();
                        }
                        bPreviousLineHadFromTo = false;
                        line.Add(Convert.ToInt32(idLimits[0]));
                    }
                    else if (idLimits.Length == 2)
                    {
                        bPreviousLineHadFromTo = true;
                        line.Add(Convert.ToInt32(idLimits[0]));
                        line.Add(Convert.ToInt32(idLimits[1]));
                    }
                }
            }

            if (line.Count > 0) // Add the last configuration.
            {
                previousLines.Add(line);
            }

            // Example: lines "10", "2", "1,2", "3,4", "11" give the group 10,2,1,2,3,4 and start a
            // new group with 11. The first value is the plate id, the second the thickness id, and
            // the rest are node ids.
            foreach (List<int> list in previousLines)
            {
                if (list.Count > 3) // Tutte le bidimensional con tre punti di richiamo o meno non devo neanche aggiungerle perche sicuramente incongruenti.
                {

                    List<int> nodeList = new List<int>();
                    int plateId = list[0];
                    int thicknessId = list[1];
                    Tuple<int, List<int>> parameterTuple;

                    // Node ids are de-duplicated in first-seen order. The size check counts values
                    // before this step, so 10,2,5,6,6,5 is kept with nodes 5 and 6.
                    for (int i = 2; i < list.Count; i++)
                    {
                        if (!nodeList.Contains(list[i]))
                        {
                            nodeList.Add(list[i]);
                        }
                    }

                    parameterTuple = Tuple.Create<int, List<int>>(thicknessId, nodeList);

                    // A later group with the same plate id replaces the earlier one.
                    if (!bidimensionalHash.ContainsKey(plateId))
                    {
                        bidimensionalHash.Add(plateId, Tuple.Create<int, List<int>>(thicknessId, nodeList));
                    }
                    else
                    {
                        bidimensionalHash[plateId] = Tuple.Create<int, List<int>>(thicknessId, nodeList);
                    }
                }
            }

        }

        /// <summary>
        /// The second field is the material id and the third the thickness, e.g. row "3, 2, 0.25"
        /// gives thickness 3 of 0.25 times lengthMultiplier with MaterialId 2; "." is swapped for
        /// the culture's decimal separator before parsing.
        /// </summary>
        protected void BuildThickness()
        {
            foreach (System.Collections.Generic.KeyValuePair<int, string[]> keyValuePair in thicknessHash)
            {
                if (keyValuePair.Value.Length >= 3)
                {
                    int materialID = System.Convert.ToInt32(keyValuePair.Value[1].Trim());
                    double tVal = System.Convert.ToDouble(keyValuePair.Value[2].Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    Thickness th = new Thickness(keyValuePair.Key, tVal * lengthMultiplier);
                    th.MaterialId = materialID;
                    resultModel.AddThickness(th);
                }
            }
        }

        /// <summary>
        /// Builds one plate for each grouped plate id.
        /// </summary>
        protected void BuildBidimensionals()
        {
            foreach (System.Collections.Generic.KeyValuePair<int, Tuple<int, List<int>>> wall in bidimensionalHash)
            {
                BuildBidimensional(wall);
            }
        }

        /// <summary>
        /// Node ids with no node in the result model are dropped silently. A missing thickness
        /// leaves both thickness and material null, and the material is found through the
        /// thickness's MaterialId.
        /// </summary>
        protected void BuildBidimensional(KeyValuePair<int, Tuple<int, List<int>>> splitParameterById)
        {
            int id = splitParameterById.Key;
            Tuple<int, List<int>> parameterTuple = splitParameterById.Value;
            int thicknessId = parameterTuple.Item1;
            List<Node> nodeList = new List<Node>();


            foreach (int nodeId in parameterTuple.Item2)
            {
                Node node = resultModel.GetNodeById(nodeId);
                if (node != null)
                {
                    nodeList.Add(node);
                }
            }

            Thickness thickness = resultModel.GetThicknessById(thicknessId);
            Material material = thickness != null ? resultModel.GetMaterialById(thickness.MaterialId) : null;
            Plate plate = new Plate();
            plate.ID = id;
            plate.Material = material;
            plate.Thickness = thickness;
            plate.Nodes = nodeList;
            resultModel.AddElement(plate);
        }
    }
}
