/*
 * Reads a sectioned text file in which a line starting with '*' picks the kind of record that
 * follows, and turns it into an AnalysisDesignModel. ReadFile first clears all maps, then stores
 * each data line as raw comma-split tokens in a dictionary keyed by record id or load-case name.
 * The unit and general-section readers are the exception: they write into resultModel while the
 * file is still being read. ParseResultFile then runs the Build* methods in dependency order:
 * nodes, materials, sections and thicknesses before elements, and load groups before loads. Every
 * Build* method scales values by the multipliers taken from the unit record.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using TS_ANALYSIS_LINK_PLUGIN.Util;

using Tekla.Structures.Geometry3d;

using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;
using TS_ANALYSIS_LINK_PLUGIN.Model.MaterialManagement;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;

using System.Globalization;
using Tekla.Structures.Analysis;


namespace TS_ANALYSIS_LINK_PLUGIN.Model.Parser
{
    /// <summary>
    /// Abstract base for parsers. Subclasses can override ParseResultFile, ReadThicknessSection,
    /// BuildThickness and ClearMaps. State is kept in protected fields that hold over from the
    /// reading phase into the building phase of one parse.
    /// </summary>
    public abstract class ResultFileParser : IResultFileParser
    {
        /// <summary>
        /// Replaced by a fresh model on every ParseResultFile call before ReadFile runs, because
        /// ReadUnitSection and ReadSectionGeneralSection write into it while lines are still being
        /// read.
        /// </summary>
        protected AnalysisDesignModel resultModel;
        /// <summary>
        /// Ids of sections whose offsets have already gone through
        /// ProfileController.SetTeklaSectionOffsetPositionByMidasCode during this parse, so each
        /// section id is adjusted once. ClearMaps empties it.
        /// </summary>
        protected List<int> sectionAlreadyAdapted = new List<int>();
        /// <summary>
        /// Handler given to the constructor. It is read for ExportFormat by the thickness, member
        /// and plate code. ParseResultFile also takes its own handler argument, which supplies
        /// units, ManageLoads and the release multipliers.
        /// </summary>
        protected ModelHandler modelHandler;

        /// <summary>
        /// Shared log instance that receives the warnings for unmanaged sections and unmanaged
        /// partial releases.
        /// </summary>
        protected OperationLog log = OperationLog.GetInstance();

        /// <summary>
        /// Raw token arrays from the data lines, keyed by the integer in the first field.
        /// Dictionary.Add throws on a repeated id in this map and in the section, material,
        /// release, restraint, thickness and load-case maps. The exception ends ReadFile with a
        /// false result.
        /// </summary>
        protected Dictionary<int, string[]> nodesHash = new Dictionary<int, string[]>();
        protected Dictionary<int, string[]> sectionsHash = new Dictionary<int, string[]>();
        protected Dictionary<int, string[]> materialsHash = new Dictionary<int, string[]>();
        /// <summary>
        /// Element tokens keyed by element id. Unlike the other maps, a repeated id is ignored here
        /// and the first record is kept.
        /// </summary>
        protected Dictionary<int, string[]> elementsHash = new Dictionary<int, string[]>();
        /// <summary>
        /// Each entry holds two raw lines per member: the header line with the start values and the
        /// following line with the end values.
        /// </summary>
        protected Dictionary<int, string[]> memberReleasesHash = new Dictionary<int, string[]>();
        /// <summary>
        /// Maps a node id to its restraint digit string. One constraint line can fill many entries
        /// through id lists and ranges.
        /// </summary>
        protected Dictionary<int, string> nodeRestraintsHash = new Dictionary<int, string>();
        protected Dictionary<int, string[]> thicknessHash = new Dictionary<int, string[]>();
        /// <summary>
        /// Load-case records keyed by the trimmed case name taken from the first field.
        /// </summary>
        protected Dictionary<string, string[]> loadGroupHash = new Dictionary<string, string[]>();
        /// <summary>
        /// Filled by BuildLoadGroup and used by the load builders to turn a case name into the
        /// LoadGroup object. Loads whose case name is missing here are dropped.
        /// </summary>
        protected Dictionary<string, LoadGroup> loadGroupByName = new Dictionary<string, LoadGroup>();
        /// <summary>
        /// Beam-load token arrays grouped under the load-case name that was current when they were
        /// read. The nodal-load map below works the same way.
        /// </summary>
        protected Dictionary<string, List<string[]>> memberLoadHash = new Dictionary<string, List<string[]>>();
        protected Dictionary<string, List<string[]>> nodeLoadHash = new Dictionary<string, List<string[]>>();
        /// <summary>
        /// Parsed beam end offsets keyed by element id. A later record for the same id replaces the
        /// earlier one.
        /// </summary>
        protected Dictionary<int, BeamEndOffset> offsetsHash = new Dictionary<int, BeamEndOffset>();

        /// <summary>
        /// File-to-model conversion factors. ParseResultFile resets both to 1.0 and ReadUnitSection
        /// sets them, so a file without a *UNIT block is imported unscaled.
        /// </summary>
        protected double lengthMultiplier = 1.0;
        protected double forceMultiplier = 1.0;

        /**
         * Constructors
         */
        public ResultFileParser(ModelHandler modelHandler)
        {
            this.modelHandler = modelHandler;
        }

        /** 
        * Parse the csr file
        */
        public virtual AnalysisDesignModel ParseResultFile(string file, 
                                                           ModelHandler modelHandler)
        {
            // Reset so that units from a previously parsed file cannot leak into this one.
            lengthMultiplier = 1.0;
            forceMultiplier = 1.0;

            // Must exist before ReadFile, because unit and general-section records are stored into
            // this model during reading.
            resultModel = new AnalysisDesignModel(modelHandler.AnalysisApplicationName);

            bool fileRead = false;

            // Fills the raw maps and the multipliers. It returns false if no line was read or if
            // any exception stopped reading.
            fileRead = ReadFile(file, modelHandler);

            //Get back important data from the maps into the resultModel.
            BuildNodes();
            BuildMaterials();
            BuildSections();
            BuildThickness();
            BuildLoadGroup();
            BuildElements();
            // Member releases, member loads and nodal loads are built only when the handler asks
            // for loads to be managed. Otherwise their collected records are ignored.
            if (modelHandler.ManageLoads)
            {
                BuildMemberLoads();
                BuildMemberReleases(modelHandler);
                BuildNodalLoads();
            }
            // The Build* steps above run even after a failed read. In that case the partially
            // built model is discarded and null is returned.
            if (fileRead)
            {
                return resultModel;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// A line-driven state machine. Header lines set exactly the flag for their block, and each
        /// following data line goes to the reader for that flag. Comments after ';' are cut off and
        /// lines ending in a backslash are joined to the next line. Any exception stops reading and
        /// yields false.
        /// </summary>
        protected bool ReadFile(string file, ModelHandler modelHandler)
        {
            // Clears the maps first so repeated parses with the same instance start from empty
            // collections.
            ClearMaps();

            bool success = false;
            StreamReader reader = null;
            // Name of the current load case. Only a *USE-STLD header sets it, and it is never
            // reset, so every beam or nodal load that follows is filed under it. Loads read before
            // any *USE-STLD are filed under the empty string.
            string lastStld = string.Empty;
            try
            {
                reader = new StreamReader(file);
                string s;
                string parsedLine;

                bool isUnit = false;
                bool isSection = false;
                bool isSectionGeneral = false;
                bool isMaterial = false;
                bool isNode = false;
                bool isElement = false;
                bool isReleaseMemberInfo = false;
                bool isThickness = false;
                bool isBeamLoad = false;
                bool isNodeLoad = false;
                bool isNodeRestraints = false;
                bool isOffset = false;
                bool isEndData = false;
                bool isStld = false;
                bool isUseStld = false;

                // Line counter and partly built section for the four-line general-section records.
                // Both are passed by ref so the count survives between calls and carries over
                // headers.
                int sectionGeneralLineNumber = 0;
                Section generalSection = null;

                // Holds a line that ended in a backslash, minus that backslash, until the next
                // physical line arrives.
                string multilinesMemory = string.Empty;

                while ((s = reader.ReadLine()) != null)
                {
                    parsedLine = string.Empty;
                    // Set on every line read, so an empty file returns false while a file with any
                    // line returns true unless an exception occurs.
                    success = true;
                    string originalLine = s.Trim();

                    // Joins a continued line. For example, "1, 2,\" followed by " 3" is processed
                    // as the single line "1, 2, 3".
                    if (multilinesMemory != string.Empty)
                    {
                        s = multilinesMemory + s;
                        multilinesMemory = string.Empty;
                    }

                    // Everything from the first ';' onward is a comment. For example, "7, 1.0,
                    // 2.0, 0.0 ; top" keeps "7, 1.0, 2.0, 0.0". A line starting with ';' becomes
                    // empty and is skipped by the length check below.
                    if (s.Contains(";"))
                    {
                        parsedLine = s.Substring(s.IndexOf(";")).Trim();
                        s = s.Substring(0, s.IndexOf(";")).Trim();
                    }

                    if (s.Length > 0)
                    {
                        // A header line first clears every block flag, so an unrecognised header
                        // leaves all flags off and its data lines are ignored until the next known
                        // header. Headers are matched by prefix.
                        if (s[0] == '*')
                        {
                            isUnit = false;
                            isMaterial = false;
                            isSection = false;
                            isSectionGeneral = false;
                            isNode = false;
                            isElement = false;
                            isReleaseMemberInfo = false;
                            isThickness = false;
                            isBeamLoad = false;
                            isNodeLoad = false;
                            isNodeRestraints = false;
                            isEndData = false;
                            isOffset = false;
                            isStld = false;
                            isUseStld = false;
                            if (s.StartsWith("*UNIT"))
                            {
                                isUnit = true;
                            }
                            if (s.StartsWith("*SECTION"))
                            {
                                isSection = true;
                            }
                            if (s.StartsWith("*MATERIAL"))
                            {
                                isMaterial = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*ELEMENT"))
                            {
                                isElement = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*NODE"))
                            {
                                isNode = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*CONSTRAINT"))
                            {
                                isNodeRestraints = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*ENDDATA"))
                            {
                                isEndData = true;
                                isUseStld = false;
                            }

                            if (s.StartsWith("*FRAME-RLS"))
                            {
                                isReleaseMemberInfo = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*THICKNESS"))
                            {
                                isThickness = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*BEAMLOAD"))
                            {
                                isBeamLoad = true;
                            }
                            if (s.StartsWith("*CONLOAD"))
                            {
                                isNodeLoad = true;
                            }
                            // Both general-section header spellings go to the same four-line
                            // reader.
                            if (s.StartsWith("*SECT-GENERAL") || s.StartsWith("*SECT-PSCVALUE"))
                            {
                                isSectionGeneral = true;
                            }
                            if (s.StartsWith("*OFFSET"))
                            {
                                isOffset = true;
                                isUseStld = false;
                            }
                            if (s.StartsWith("*STLDCASE"))
                            {
                                isStld = true;
                                isUseStld = false;
                            }
                            // The second comma field names the load case that later beam and nodal
                            // loads belong to. For example, "*USE-STLD, DL" sets lastStld to "DL".
                            // Data lines inside this block have no reader and are skipped.
                            if (s.StartsWith("*USE-STLD"))
                            {
                                isUseStld = true;

                                string[] ArrayOfStrings = s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                                if (ArrayOfStrings.Length > 1)
                                {
                                    lastStld = ArrayOfStrings[1].Trim();
                                }

                            }
                        }
                        else
                        {
                            if (s[0] != ';')
                            {
                                // A trailing backslash marks a continuation. The text is
                                // remembered instead of dispatched and is joined to the next line.
                                if (s.EndsWith("\\"))
                                {
                                    s = s.Remove(s.LastIndexOf('\\'));

                                    multilinesMemory = s;
                                }
                                else
                                {
                                    // At most one flag is on after a header, so the first matching
                                    // branch decides which reader gets the line.
                                    if (isUnit)
                                    {
                                        ReadUnitSection(s, modelHandler);
                                    }
                                    else if (isSection)
                                    {
                                        // The reader is passed because some section types read
                                        // their extra lines straight from the stream. Those lines
                                        // skip the comment stripping and continuation joining done
                                        // above.
                                        ReadSectionSection(reader, s);

                                    }
                                    else if (isMaterial)
                                    {
                                        ReadMaterialSection(s);
                                    }
                                    else if (isElement)
                                    {
                                        ReadElementSection(s);
                                    }
                                    else if (isSectionGeneral)
                                    {
                                        // The counter decides what this line means inside the
                                        // four-line record.
                                        ReadSectionGeneralSection(s, ref generalSection, ref sectionGeneralLineNumber);
                                    }
                                    else if (isNode)
                                    {
                                        ReadNodeSection(s);
                                    }
                                    else if (isReleaseMemberInfo)
                                    {
                                        // A release record spans two physical lines. The second is
                                        // read directly from the stream inside the call.
                                        ReadMemberReleasesSection(s, ref reader);
                                    }
                                    else if (isBeamLoad)
                                    {
                                        // Beam and nodal loads are tagged with the most recent
                                        // *USE-STLD name.
                                        ReadBeamLoadSection(s, lastStld);
                                    }
                                    else if (isNodeLoad)
                                    {
                                        ReadNodeLoadSection(s, lastStld);
                                    }
                                    else if (isNodeRestraints)
                                    {
                                        ReadNodeRestraintsSection(s);
                                    }
                                    else if (isThickness)
                                    {
                                        ReadThicknessSection(s);
                                    }
                                    else if (isOffset)
                                    {
                                        ReadOffsetSection(s);
                                    }
                                    else if (isStld)
                                    {
                                        ReadLoadCase(s);
                                    }

                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Missing files, bad numbers, repeated ids and short records all land here. The
                // message goes to the console and the method returns false.
                System.Console.WriteLine(e.Message);
                success = false;
            }
            finally
            {
                // The reader is closed whether reading finished or failed.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return success;

        }

        /// <summary>
        /// Reads "force, length, …, temperature" from the unit record. Field 0 is the force unit
        /// and field 1 the length unit. With fewer than four fields both are empty and fall back to
        /// the defaults. Matching ignores case, so "KN" and "kn" are the same.
        /// </summary>
        protected void ReadUnitSection(string line, ModelHandler modelHandler)
        {
            string forceUnit = string.Empty;
            string lengthUnit = string.Empty;
            string temperatureUnit = string.Empty;
            string[] ArrayOfStrings = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            Unit resultModelUnits = new Unit();

            if (ArrayOfStrings.Length >= 4)
            {
                forceUnit = ArrayOfStrings[0].Trim(" \t".ToCharArray());
                lengthUnit = ArrayOfStrings[1].Trim(" \t".ToCharArray());
                // Field 3 is read into temperatureUnit, which no later step uses.
                temperatureUnit = ArrayOfStrings[3].Trim(" \t".ToCharArray());
            }
            else
            {
                forceUnit = string.Empty;
                lengthUnit = string.Empty;
            }

            // Unknown or missing force units default to KN. For example, "TONF" maps to TONF,
            // while "kgm" falls to KN.
            switch (forceUnit.ToLower())
            {
                case "lbf":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.LBF;
                    break;
                case "kips":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.KIPS;
                    break;
                case "kgf":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.KGF;
                    break;
                case "tonf":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.TONF;
                    break;
                case "n":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.N;
                    break;
                case "dn":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.DN;
                    break;
                case "kn":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.KN;
                    break;
                case "mn":
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.MN;
                    break;
                default:
                    resultModelUnits.ForceUnit = (int)ForceUnitEnum.KN;
                    break;
            }

            // Unknown or missing length units default to M. For example, "MM, " maps to MM.
            switch (lengthUnit.ToLower())
            {
                case "in":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.IN;
                    break;
                case "ft":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.FT;
                    break;
                case "mm":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.MM;
                    break;
                case "cm":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.CM;
                    break;
                case "dm":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.DM;
                    break;
                case "m":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.M;
                    break;
                case "km":
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.KM;
                    break;
                default:
                    resultModelUnits.LengthUnit = (int)LengthUnitEnum.M;
                    break;
            }

            resultModel.SetUM(resultModelUnits);

            // Factors from the handler convert file units to import units. They are applied only
            // in the Build* steps after reading, so the *UNIT block's position in the file does
            // not matter. If several unit lines appear, the last one wins.
            lengthMultiplier = modelHandler.GetLengthMultiplierForImport(resultModelUnits.LengthUnit);
            forceMultiplier = modelHandler.GetForceMultiplierForImport(resultModelUnits.ForceUnit);

        }

        /// <summary>
        /// Stores a *SECTION record keyed by its id in field 0, with the type in field 1. Some
        /// types take continuation lines whose tokens are appended to the same array: COMPOSITE
        /// two, VALUE three, SRC and TAPERED one each. DBUSER, COMBINED and any other type use only
        /// the current line.
        /// </summary>
        protected void ReadSectionSection(StreamReader reader, string line)
        {

            string[] ArrayOfStrings = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<string> ArrayTemp = new List<string>(ArrayOfStrings);

            // Convert.ToInt32 accepts the surrounding spaces left by the comma split, so " 12"
            // parses as 12.
            int sectionId = Convert.ToInt32(ArrayTemp[0]);

            string type = ArrayTemp[1].Trim();

            try
            {
                switch (type)
                {
                    case "DBUSER":
                        break;

                    case "COMBINED":
                        break;

                    case "COMPOSITE":
                        // The two extra COMPOSITE lines are read directly from the stream. A
                        // stream that ends early makes ReadLine return null, and the failure ends
                        // ReadFile.
                        for (int j = 0; j < 2; j++)
                        {
                            line = reader.ReadLine();
                            string[] moreParam = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            foreach (string param in moreParam)
                            {
                                ArrayTemp.Add(param);
                            }
                        }

                        break;

                    case "SRC":
                        line = reader.ReadLine();
                        string[] thirdLine = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (string param in thirdLine)
                        {
                            ArrayTemp.Add(param);
                        }

                        break;

                    case "TAPERED":
                        line = reader.ReadLine();
                        string[] tapered = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (string param in tapered)
                        {
                            ArrayTemp.Add(param);
                        }

                        break;

                    case "VALUE":
                        for (int j = 0; j < 3; j++)
                        {
                            line = reader.ReadLine();
                            string[] value = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            foreach (string param in value)
                            {
                                ArrayTemp.Add(param);
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            // A repeated section id throws here and stops reading the file.
            sectionsHash.Add(sectionId, ArrayTemp.ToArray());
        }

        /// <summary>
        /// Keeps the whole material record. BuildMaterials later chooses how to read it from its
        /// field count.
        /// </summary>
        protected void ReadMaterialSection(string line)
        {
            string[] ArrayOfStrings = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int materialId = Convert.ToInt32(ArrayOfStrings[0]);

            materialsHash.Add(materialId, ArrayOfStrings);
        }

        /// <summary>
        /// Splits an element line on commas. If the last field contains '[', it is split on ';' and
        /// the extra pieces are appended. The bracketed fields hold the external id and guid that
        /// the member and plate builders read for the TSM format.
        /// </summary>
        protected void ReadElementSection(string line)
        {
            List<string> listOfParam = new List<string>(line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));

            int numberOfParameters = listOfParam.Count;
            if (numberOfParameters > 0 && listOfParam[numberOfParameters - 1].Contains("["))
            {
                // the last element contains the []
                string[] lastParam = listOfParam[numberOfParameters - 1].Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                listOfParam[numberOfParameters - 1] = lastParam[0];
                for (int i = 1; i < lastParam.Length; i++)
                {
                    listOfParam.Add(lastParam[i]);
                }
            }

            // The first field must be an integer id, otherwise Convert throws and reading stops.
            int elementId = Convert.ToInt32(listOfParam[0]);

            if (!elementsHash.ContainsKey(elementId))
            {
                elementsHash.Add(elementId, listOfParam.ToArray());
            }
        }

        protected void ReadSectionGeneralSection(string line, ref Section generalSection, ref int sectionGeneralLineNumber)
        {
            sectionGeneralLineNumber = sectionGeneralLineNumber + 1;

            switch (sectionGeneralLineNumber)
            {
                case 1:
                    generalSection = new Section();
                    string[] splitParametersOfSectionIdLine = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // Id and name are set only when the first line has at least 14 fields.
                    // Otherwise the section keeps its default id.
                    if (splitParametersOfSectionIdLine.Length >= 14)
                    {
                        // The id field may carry a "SECT=" prefix. For example, "SECT=5" becomes
                        // 5.
                        string id = splitParametersOfSectionIdLine[0].Trim().Replace("SECT=", string.Empty);
                        int sectionId = Convert.ToInt32(id);
                        generalSection.ID = sectionId;

                        string name = splitParametersOfSectionIdLine[2].Trim(" \t".ToCharArray());
                        generalSection.Name = name;
                    }
                    break;

                case 2:
                    string[] splitParametersOfSectionIdLine2 = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // Area, the two shear areas, torsion and the two bending inertias come from
                    // the first six fields, and only when at least six are present.
                    if (splitParametersOfSectionIdLine2.Length >= 6)
                    {
                        double area = Utils.AcquireDouble(splitParametersOfSectionIdLine2[0]);
                        double avy = Utils.AcquireDouble(splitParametersOfSectionIdLine2[1]);
                        double avz = Utils.AcquireDouble(splitParametersOfSectionIdLine2[2]);
                        double it = Utils.AcquireDouble(splitParametersOfSectionIdLine2[3]);
                        double iy = Utils.AcquireDouble(splitParametersOfSectionIdLine2[4]);
                        double iz = Utils.AcquireDouble(splitParametersOfSectionIdLine2[5]);

                        generalSection.A = area;
                        generalSection.Avy = avy;
                        generalSection.Avz = avz;
                        generalSection.It = it;
                        generalSection.Iy = iy;
                        generalSection.Iz = iz;
                    }
                    break;

                // The section enters the model during reading. BuildSections later finds it by id
                // and overwrites only its Name, ID and Type, so these properties survive.
                case 4:
                    resultModel.AddSection(generalSection);
                    sectionGeneralLineNumber = 0;
                    break;
            }
        }

        /// <summary>
        /// Stores "id, x, y, z" tokens unscaled. A repeated node id throws and ends reading.
        /// </summary>
        protected void ReadNodeSection(string line)
        {
            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int nodeId = Convert.ToInt32(splitParametersById[0]);
            nodesHash.Add(nodeId, splitParametersById);
        }

        /// <summary>
        /// The second line is pulled from the stream here, so the main loop never sees it.
        /// int.Parse on the trimmed first field gives the member id, and a repeated id throws.
        /// </summary>
        protected void ReadMemberReleasesSection(string line, ref StreamReader reader)
        {
            string s = reader.ReadLine();
            string[] tokens = line.Split(',');
            int id = int.Parse(tokens[0].Trim());
            memberReleasesHash.Add(id, new string[] { line, s });
        }

        /// <summary>
        /// Splitting with StringSplitOptions.None keeps empty fields, so column positions used
        /// later stay fixed. Records with fewer than 18 fields are dropped without notice.
        /// </summary>
        protected void ReadBeamLoadSection(string line, string lastStld)
        {
            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.None);

            if (splitParametersById.Length >= 18)
            {
                // Creates the case's list on the first load of that case.
                if (!memberLoadHash.ContainsKey(lastStld))
                {
                    memberLoadHash.Add(lastStld, new List<string[]>());
                }
                memberLoadHash[lastStld].Add(splitParametersById);
            }
        }

        /// <summary>
        /// Same grouping as beam loads. A nodal-load record needs at least 8 fields: node id, three
        /// forces, three moments and a type.
        /// </summary>
        protected void ReadNodeLoadSection(string line, string lastStld)
        {
            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.None);

            if (splitParametersById.Length >= 8)
            {
                if (!nodeLoadHash.ContainsKey(lastStld))
                {
                    nodeLoadHash.Add(lastStld, new List<string[]>());
                }
                nodeLoadHash[lastStld].Add(splitParametersById);
            }
        }

        /// <summary>
        /// Field 0 is a space-separated list of node ids or ranges, and field 1 is the restraint
        /// digit string. For example, "1 3to5, 111000" gives nodes 1, 3, 4 and 5 the string
        /// "111000". A node listed twice throws.
        /// </summary>
        protected void ReadNodeRestraintsSection(string line)
        {

            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            string originalLine = line;

            if (splitParametersById.Length >= 2)
            {
                string numbers = splitParametersById[0].Trim();
                string[] numbersDescr = numbers.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string restraintDescription = splitParametersById[1].Trim();

                for (int i = 0; i < numbersDescr.Length; i++)
                {
                    List<int> idList = GetListForInterval(numbersDescr[i]);
                    foreach (int id in idList)
                    {
                        nodeRestraintsHash.Add(id, restraintDescription);
                    }
                }
            }
        }

        /// <summary>
        /// For the TSM export format a record needs at least three fields (id, material, value).
        /// Other formats need more than four. Shorter records are ignored, and a repeated id
        /// throws.
        /// </summary>
        protected virtual void ReadThicknessSection(string line)
        {
            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if (modelHandler.ExportFormat == ExportFormatEnum.TSM)
            {
                if (splitParametersById.Length >= 3)
                {
                    int thicknessId = Convert.ToInt32(splitParametersById[0].Trim());
                    thicknessHash.Add(thicknessId, splitParametersById);
                }
            }
            else
            {
                if (splitParametersById.Length > 4)
                {
                    int thicknessId = Convert.ToInt32(splitParametersById[0].Trim());
                    thicknessHash.Add(thicknessId, splitParametersById);
                }
            }
        }

        /// <summary>
        /// Expects the element id, a coordinate-system field that is read but not stored, then
        /// start X, Y, Z and end X, Y, Z. Records with eight or fewer fields are ignored. Offsets
        /// are kept as read and no length multiplier is applied to them here or when members get
        /// them.
        /// </summary>
        protected void ReadOffsetSection(string line)
        {
            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if (splitParametersById.Length > 7)
            {
                int displacementElementId = Convert.ToInt32(splitParametersById[0].Trim());
                string coordinateSystemType = splitParametersById[1].Trim();

                try
                {
                    double startOffsetValueX = Utils.AcquireDouble(splitParametersById[2]);
                    double startOffsetValueY = Utils.AcquireDouble(splitParametersById[3]);
                    double startOffsetValueZ = Utils.AcquireDouble(splitParametersById[4]);
                    double endOffsetValueX = Utils.AcquireDouble(splitParametersById[5]);
                    double endOffsetValueY = Utils.AcquireDouble(splitParametersById[6]);
                    double endOffsetValueZ = Utils.AcquireDouble(splitParametersById[7]);

                    BeamEndOffset beamEndOffset = new BeamEndOffset();
                    beamEndOffset.ID = displacementElementId;
                    beamEndOffset.SOX = startOffsetValueX;
                    beamEndOffset.SOY = startOffsetValueY;
                    beamEndOffset.SOZ = startOffsetValueZ;
                    beamEndOffset.EOX = endOffsetValueX;
                    beamEndOffset.EOY = endOffsetValueY;
                    beamEndOffset.EOZ = endOffsetValueZ;

                    if (!offsetsHash.ContainsKey(beamEndOffset.ID))
                    {
                        offsetsHash.Add(beamEndOffset.ID, beamEndOffset);
                    }
                    else
                    {
                        offsetsHash[beamEndOffset.ID] = beamEndOffset;
                    }
                }
                catch (FormatException)
                {
                    // it contains Non Numeric Chara
                }
            }
        }

        /// <summary>
        /// Load-case names are trimmed of spaces and tabs before use as keys. A repeated name
        /// throws and stops reading.
        /// </summary>
        protected void ReadLoadCase(string line)
        {
            string[] splitParametersById = line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if (splitParametersById.Length >= 2)
            {
                loadGroupHash.Add(splitParametersById[0].Trim(" \t".ToCharArray()), splitParametersById);
            }
        }

        //----------------------------------------------------
        // Add all the nodes first to construct the elements
        //----------------------------------------------------
        protected void BuildNodes()
        {
            // Records with fewer than four fields are skipped. Coordinates are scaled by
            // lengthMultiplier. For example, with a multiplier of 1000, "1, 2.5, 0, 3" gives
            // X=2500, Y=0, Z=3000.
            foreach (KeyValuePair<int, string[]> entry in nodesHash)
            {
                if (entry.Value.Length >= 4)
                {
                    int nodeId = Convert.ToInt32(entry.Value[0]);
                    double coordinateX = Utils.AcquireDouble(entry.Value[1]) * lengthMultiplier;
                    double coordinateY = Utils.AcquireDouble(entry.Value[2]) * lengthMultiplier;
                    double coordinateZ = Utils.AcquireDouble(entry.Value[3]) * lengthMultiplier;

                    Node node = new Node();
                    node.ID = nodeId;
                    node.X = coordinateX;
                    node.Y = coordinateY;
                    node.Z = coordinateZ;

                    // Each character of the restraint string is one digit per degree of freedom.
                    // Only the first six are used and missing ones count as 0, so "11" becomes
                    // [1,1,0,0,0,0]. A non-digit character throws FormatException out of
                    // ParseResultFile.
                    if (nodeRestraintsHash.ContainsKey(nodeId))
                    {
                        string resDesc = nodeRestraintsHash[nodeId];

                        List<int> res = new List<int>();
                        res.Add(resDesc.Length >= 1 ? Convert.ToInt32(resDesc[0].ToString()) : 0);
                        res.Add(resDesc.Length >= 2 ? Convert.ToInt32(resDesc[1].ToString()) : 0);
                        res.Add(resDesc.Length >= 3 ? Convert.ToInt32(resDesc[2].ToString()) : 0);
                        res.Add(resDesc.Length >= 4 ? Convert.ToInt32(resDesc[3].ToString()) : 0);
                        res.Add(resDesc.Length >= 5 ? Convert.ToInt32(resDesc[4].ToString()) : 0);
                        res.Add(resDesc.Length >= 6 ? Convert.ToInt32(resDesc[5].ToString()) : 0);
                        node.Supports = res;
                    }
                    else
                    {
                        // Nodes without a restraint record get six zeros.
                        node.Supports = new List<int>();
                        node.Supports.Add(0);
                        node.Supports.Add(0);
                        node.Supports.Add(0);
                        node.Supports.Add(0);
                        node.Supports.Add(0);
                        node.Supports.Add(0);
                    }

                    resultModel.AddNode(node);
                }
            }
        }

        protected void BuildMaterials()
        {
            foreach (KeyValuePair<int, string[]> entry in materialsHash)
            {
                // Two material layouts are told apart by length. Records of 17 or more fields
                // carry numeric properties in fields 9 to 12. Records of 7 to 16 fields use the
                // design-code layout. Shorter records are skipped.
                if (entry.Value.Length >= 17)
                {
                    int materialId = Convert.ToInt32(entry.Value[0]);

                    Material material = new Material();

                    string name = entry.Value[2].Trim(" \t".ToCharArray());
                    material.ID = materialId;
                    material.Name = name;

                    double youngModulus = 0.0;
                    double poissonRatio = 0.0;
                    double thermalCoefficient = 0.0;
                    double massDensity = 0.0;

                    // Elastic properties are taken without unit scaling. Only the density field is
                    // changed, by dividing by 9.81, so 78.5 becomes about 8.0.
                    youngModulus = Utils.AcquireDouble(entry.Value[9]);
                    poissonRatio = Utils.AcquireDouble(entry.Value[10]);
                    thermalCoefficient = Utils.AcquireDouble(entry.Value[11]);
                    massDensity = Utils.AcquireDouble(entry.Value[12]) / 9.81; // convert to Tekla Mass Density

                    material.YoungModulus = youngModulus;
                    material.PoissonRatio = poissonRatio;
                    material.ThermalCoefficient = thermalCoefficient;
                    material.MassDensity = massDensity;

                    if(string.IsNullOrEmpty(material.Name))
                    {
                        // The comparison uses the raw file value. For example, a modulus of 3.0e4
                        // names the material Concrete_Undefined, while 2.1e8 names it
                        // Steel_Undefined.
                        if (material.YoungModulus < 50000) // theoritical value min for concrete
                        {
                            material.Name = "Concrete_Undefined";
                        }else
                        {
                            material.Name = "Steel_Undefined";
                        }
                    }

                    resultModel.AddMaterial(material);
                }else if(entry.Value.Length >= 7)
                {
                    int materialId = Convert.ToInt32(entry.Value[0]);

                    string designCode = entry.Value[1].Trim();

                    Material material = new Material();

                    // The name is taken from field 12 when the record has more than 12 fields,
                    // otherwise from field 6.
                    string name = entry.Value.Length > 12 ? entry.Value[12].Trim(" \t".ToCharArray()) : entry.Value[6].Trim(" \t".ToCharArray());
                    material.ID = materialId;
                    // The design code sets the category: STEEL 1, CONC 2, WOOD 3. Any other code
                    // leaves Category at its default.
                    if (designCode == "STEEL")
                    {
                        material.Category = 1;
                    }
                    if (designCode == "CONC")
                    {
                        material.Category = 2;
                    }
                    if (designCode == "WOOD")
                    {
                        material.Category = 3;
                    }

                    try
                    {
                        // Only the plugin's own SystemException from the mapping is caught,
                        // turning the name into "undefined". Other exceptions propagate.
                        material.Name = MaterialManager.MapToTekla(name, material.Category);
                    }
                    catch (ApplicationException.SystemException)
                    {
                        material.Name = "undefined";
                    }
                   
                    resultModel.AddMaterial(material);

                }



            }
        }


        protected void BuildSections()
        {

            foreach (KeyValuePair<int, string[]> entry in sectionsHash)
            {
                // Only records of at least 15 fields are built. Fields 16 to 18 are read inside
                // the try, so a shorter record keeps zeros for the values after the missing field.
                if (entry.Value.Length >= 15)
                {
                    // Field 12 holds the shape code that chooses the profile type below. The same
                    // field is also read into profilDescription.
                    string form = entry.Value[12].Trim();
                    string type = entry.Value[1].Trim();
                    // When field 13 is "1", the name is later taken from field 15, the same field
                    // that is read as the section width.
                    string isD2010 = entry.Value[13].Trim();
                    string name = string.Empty;
                    string warping = entry.Value[11].Trim().ToUpper();
                    string img = entry.Value[3].Trim(); // color of the top-left offset. C means it is the centroid of the profile. If not, the value of the offset is equal to 0.

                    string img3 = entry.Value[4].Trim(); // same as before, but with regards of the profile axis (not the point 1 of the design code profile)
                    string just = entry.Value[5].Trim();

                    bool offsetHCentroid = false;
                    bool offsetVCentroid = false;
                    string profilDescription = entry.Value[12].Trim();

                    double offsetH = 0;
                    double offsetV = 0;

                    ProfileType profileType = ProfileType.H;

                    double sectionHeight = 0.0;
                    double sectionWidth = 0.0;
                    double width = 0.0;
                    double thickness = 0.0;
                    double radius = 0.0;

                    int sectionId = Convert.ToInt32(entry.Value[0]);


                    Section section = new Section();
                    section.ID = sectionId;

                    // Any exception here leaves the values parsed before it and zeros after it.
                    // For example, an img string of one character throws at img[1] after all
                    // dimensions are already read.
                    try
                    {
                        offsetV = Utils.AcquireDouble(entry.Value[7]);
                        offsetH = Utils.AcquireDouble(entry.Value[9]);
                        sectionHeight = Utils.AcquireDouble(entry.Value[14]);
                        sectionWidth = Utils.AcquireDouble(entry.Value[15]);
                        width = Utils.AcquireDouble(entry.Value[16]);
                        thickness = Utils.AcquireDouble(entry.Value[17]);
                        radius = Utils.AcquireDouble(entry.Value[18]);
                        // With justification "0", a non-zero vertical offset and a first img
                        // character other than 'C' set the horizontal centroid flag. A non-zero
                        // horizontal offset and a second character other than 'C' set the vertical
                        // flag.
                        if (just == "0")
                        {
                            if (img[0] != 'C' && offsetV != 0)
                            {
                                offsetHCentroid = true;
                            }
                            if (img[1] != 'C' && offsetH != 0)
                            {
                                offsetVCentroid = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // All dimensions and offsets are scaled together. For example, with a
                    // multiplier of 1000, a height of 0.3 becomes 300.
                    sectionHeight *= lengthMultiplier;
                    sectionWidth *= lengthMultiplier;
                    width *= lengthMultiplier;
                    thickness *= lengthMultiplier;
                    offsetH *= lengthMultiplier;
                    offsetV *= lengthMultiplier;
                    radius *= lengthMultiplier;

                    section.H = sectionHeight;
                    section.B = sectionWidth;
                    section.Tw = width;
                    section.Tf = thickness;
                    section.OffsetDepth = offsetH;
                    section.OffsetPlane = offsetV;
                    section.VerticalOffsetIsFromCentroid = offsetVCentroid;
                    section.HorizontalOffsetIsFromCentroid = offsetHCentroid;
                    section.UseWarpingEffect = warping.CompareTo("YES") == 0;

                    if (isD2010.Equals("1"))
                    {
                        name = entry.Value[15].Trim();
                    }
                    else
                    {
                        name = entry.Value[2].Trim();
                    }

                    // Spaces in names become '@', so "HW 300" becomes "HW@300". This value is used
                    // for both Name and ExternalName.
                    name = name.Replace(' ', '@');
                    section.Name = name;
                    section.ExternalName = name;


                    // Maps the shape code to a profile type. Any code not listed becomes
                    // UNDEFINED.
                    if (form.Equals("SB"))
                    {
                        profileType = ProfileType.SB;
                    }
                    else if (form.Equals("T"))
                    {
                        profileType = ProfileType.T;
                    }
                    else if (form.Equals("UDT"))
                    {
                        // The inverted-T dimensions are rearranged. For example, B=100, Tw=10,
                        // Tf=20 and radius=15 become B=130, Tw=20, Tf=15.
                        profileType = ProfileType.T_INVERTED;
                        section.B = section.B + section.Tw + section.Tf;
                        section.Tw = section.Tf;
                        section.Tf = radius;
                    }
                    else if (form.Equals("H"))
                    {
                        profileType = ProfileType.H;
                    }
                    else if (form.Equals("L"))
                    {
                        profileType = ProfileType.L;
                    }
                    else if (form.Equals("C"))
                    {
                        profileType = ProfileType.C;
                    }
                    else if (form.Equals("B"))
                    {
                        profileType = ProfileType.RECT_PIPE;
                    }
                    else if(form.Equals("SR"))
                    {
                        profileType = ProfileType.SR;
                    }
                    else if (form.Equals("P"))
                    {
                        profileType = ProfileType.PIPE;
                    }
                    else if (form.Equals("2L"))
                    {
                        profileType = ProfileType.TWIN_L1;
                    }
                    else if (form.Equals("2C"))
                    {
                        profileType = ProfileType.TWIN_C1;
                    }
                    else
                    {
                        profileType = ProfileType.UNDEFINED;
                    }

                    section.Type = profileType;

                    // The offset adaptation runs once per section id within a parse, even if the
                    // section appears again.
                    if (!sectionAlreadyAdapted.Contains(section.ID))
                    {
                        ProfileController.SetTeklaSectionOffsetPositionByMidasCode(img, ref section);
                        sectionAlreadyAdapted.Add(section.ID);
                    }

                    // Every type other than DBUSER is logged and reduced to an undefined name and
                    // type, after the dimensions and offsets above were already set.
                    if (type != "DBUSER")
                    {
                        string logMessage = Localization.GetText("albl_SectionNotManaged");
                        logMessage = logMessage.Replace("{0}", section.Name);
                        log.Warning(logMessage, LogCategoryEnum.GENERIC);
                        section.Name = "undefined";
                        section.Type = ProfileType.UNDEFINED;
                    }

                    // A section already in the model, such as one added from a general-section
                    // record, keeps its own dimensions and properties. Only Name, ID and Type are
                    // copied onto it from this record.
                    Section existantSection = resultModel.GetSectionById(section.ID);
                    if (existantSection == null)
                    {
                        resultModel.AddSection(section);
                    }
                    else
                    {
                        existantSection.Name = section.Name;
                        existantSection.ID = section.ID;
                        existantSection.Type = section.Type;
                    }
                }
            }
        }


        /// <summary>
        /// For TSM exports a record is "id, material id, thickness". Other exports use "id, type,
        /// …, value" and only the VALUE type produces a thickness. The value is scaled by
        /// lengthMultiplier in both cases.
        /// </summary>
        protected virtual void BuildThickness()
        {
            foreach (KeyValuePair<int, string[]> entry in thicknessHash)
            {
                if (modelHandler.ExportFormat == ExportFormatEnum.TSM)
                {
                    if (entry.Value.Length >= 3)
                    {
                        int materialId = Convert.ToInt32(entry.Value[1].Trim());

                        double thicknessValue = Convert.ToDouble(entry.Value[2].Replace(".", CultureInfo.CurrentCulture.
                            NumberFormat.NumberDecimalSeparator));
                        Thickness thickness = new Thickness(entry.Key, thicknessValue * lengthMultiplier);
                        thickness.MaterialId = materialId;

                        resultModel.AddThickness(thickness);
                    }
                }
                else
                {
                    // Exports using LINK-TL2MIDAS format port does not contain all the infos
                    if (entry.Value.Length > 4)
                    {
                        string thicknessType = entry.Value[1].Trim();
                        if (thicknessType == "VALUE")
                        {
                            double thicknessValue = Convert.ToDouble(entry.Value[3].Replace(".", CultureInfo.CurrentCulture.
                                NumberFormat.NumberDecimalSeparator));
                            Thickness thickness = new Thickness(entry.Key, thicknessValue * lengthMultiplier);

                            // An offset is read only when the record has at least eight fields,
                            // field 5 is "YES" and field 6 is "1". A non-numeric field 7 gives an
                            // offset of 0.
                            if (entry.Value.Length >= 8)
                            {
                                if (entry.Value[5].Trim(" \t".ToCharArray()).ToUpper() == "YES" && entry.Value[6].Trim(" \t".ToCharArray()) == "1")
                                {
                                    // Value is an offset distance
                                    thickness.Offset = true;
                                    double offsetValue = 0.0;
                                    try
                                    {
                                        offsetValue = Convert.ToDouble(entry.Value[7].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    }
                                    catch (FormatException)
                                    {
                                        //it contains alpha characteres
                                        offsetValue = 0.0;
                                    }
                                    thickness.OffsetValue = offsetValue * lengthMultiplier;
                                }
                            }

                            resultModel.AddThickness(thickness);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Each load case becomes a LoadGroup named by its key, with the type mapped from field 1.
        /// Keys come from a dictionary, so adding them to loadGroupByName cannot collide.
        /// </summary>
        protected void BuildLoadGroup()
        {
            foreach (KeyValuePair<string, string[]> entry in loadGroupHash)
            {
                if (entry.Value.Length >= 2)
                {
                    LoadGroup lg = new LoadGroup();
                    lg.Name = entry.Key;
                    string loadType = entry.Value[1];
                    lg.Type = MapLoadType(loadType.Trim(" \t".ToCharArray()));
                    resultModel.AddLoadGroup(lg);
                    loadGroupByName.Add(lg.Name, lg);
                }
            }
        }

        /// <summary>
        /// Records with fewer than seven fields are skipped. PLATE and WALL records become plates,
        /// and every other element type is built as a member.
        /// </summary>
        protected void BuildElements()
        {
            foreach (KeyValuePair<int, string[]> entry in elementsHash)
            {
                if (entry.Value.Length >= 7)
                {
                    if (entry.Value[1].Trim(" \t".ToCharArray()) == "PLATE" || entry.Value[1].Trim(" \t".ToCharArray()) == "WALL")
                    {
                        BuildPlateElement(entry);
                    }
                    else
                    {
                        BuildMemberElement(entry);
                    }
                }
            }
        }

        protected bool BuildMemberReleases(ModelHandler modelHandler)
        {
            // These factors shadow the forceMultiplier field and come from the export multipliers
            // of the handler's actual model units. The translational factor is force divided by
            // length, and the moment factor is force times length divided by 1000.
            double forceMultiplier = modelHandler.GetForceMultiplierForExport(modelHandler.ActualModel.GetForceUM()) /
                                     modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());
            double momentMultiplier = modelHandler.GetForceMultiplierForExport(modelHandler.ActualModel.GetForceUM()) *
                                     modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM()) / 1000.0;
            OperationLog log = OperationLog.GetInstance();

            bool hasErrors = false;
            // The first line holds the id, a NO/other flag, a six-digit free flag string and six
            // start values. The second line holds a six-digit end flag string and six end values.
            // Split without removing empty entries, so field positions stay fixed.
            foreach (KeyValuePair<int, string[]> entry in memberReleasesHash)
            {
                bool skipRelease = false;
                int ID = entry.Key;
                string TypeAndValue = entry.Value[0];
                string StartEndValue = entry.Value[1];

                string[] SplitTypeAndValue = TypeAndValue.Split(',');
                string[] SplitStartEndValue = StartEndValue.Split(',');

                string Types = SplitTypeAndValue[2].Trim();
                string Start_End = SplitStartEndValue[0].Trim();
                string rigidOrPartial = SplitTypeAndValue[1].Trim();

                double StartUx = Utils.AcquireDouble(SplitTypeAndValue[3].Trim()) ;
                double StartUy = Utils.AcquireDouble(SplitTypeAndValue[4].Trim()) ;
                double StartUz = Utils.AcquireDouble(SplitTypeAndValue[5].Trim()) ;
                double StartMx = Utils.AcquireDouble(SplitTypeAndValue[6].Trim()) ;
                double StartMy = Utils.AcquireDouble(SplitTypeAndValue[7].Trim()) ;
                double StartMz = Utils.AcquireDouble(SplitTypeAndValue[8].Trim()) ;

                double EndUx = Utils.AcquireDouble(SplitStartEndValue[1].Trim()) ;
                double EndUy = Utils.AcquireDouble(SplitStartEndValue[2].Trim()) ;
                double EndUz = Utils.AcquireDouble(SplitStartEndValue[3].Trim()) ;
                double EndMx = Utils.AcquireDouble(SplitStartEndValue[4].Trim()) ;
                double EndMy = Utils.AcquireDouble(SplitStartEndValue[5].Trim());                              
                double EndMz = Utils.AcquireDouble(SplitStartEndValue[6].Trim());

                FrameRls frameRls = new FrameRls();

                frameRls.MemberId = ID; 

                // A non-zero translational value is a spring. With flag "NO" it becomes FREE, logs
                // a warning and marks the whole release to be dropped. Otherwise it becomes
                // PARTIAL_FIXITY with the value times the translational factor.
                if (StartUx != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.StartTypeUx = AnalysisConnectivity.ConnectivityEnum.FREE;
                        string errorMessage = Localization.GetText("albl_PartialReleaseStartUxNotManaged");
                        errorMessage = errorMessage.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(errorMessage, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                        skipRelease = true;
                    }
                    else
                    {
                        frameRls.StartTypeUx = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.StartValueUx = StartUx * forceMultiplier;
                    }

                }
                else
                {
                    // A zero value falls back to the flag digit for this degree of freedom: '1'
                    // means FREE and anything else FIXED. For example, "000011" frees My and Mz
                    // and fixes the rest.
                    if (Types[0] == '1')
                    {
                        frameRls.StartTypeUx = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.StartTypeUx = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (StartUy != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.StartTypeUy = AnalysisConnectivity.ConnectivityEnum.FREE;
                        string errorMessage = Localization.GetText("albl_PartialReleaseStartUyNotManaged");
                        errorMessage = errorMessage.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(errorMessage, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                        skipRelease = true;
                    }
                    else
                    {
                        frameRls.StartTypeUy = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.StartValueUy = StartUy * forceMultiplier;
                    }
                }
                else
                {
                    if (Types[1] == '1')
                    {
                        frameRls.StartTypeUy = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.StartTypeUy = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (StartUz != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.StartTypeUz = AnalysisConnectivity.ConnectivityEnum.FREE;
                        string errorMessage = Localization.GetText("albl_PartialReleaseStartUzNotManaged");
                        errorMessage = errorMessage.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(errorMessage, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                        skipRelease = true;
                    }
                    else
                    {
                        frameRls.StartTypeUz = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.StartValueUz = StartUz * forceMultiplier;
                    }
                }
                else
                {
                    if (Types[2] == '1')
                    {
                        frameRls.StartTypeUz = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.StartTypeUz = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                // For rotations a non-zero value with flag "NO" is kept as HINGED without scaling
                // and does not drop the release. Any other flag gives PARTIAL_FIXITY scaled by the
                // moment factor.
                if (StartMx != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.StartTypeMx = AnalysisConnectivity.ConnectivityEnum.HINGED;
                        frameRls.StartValueMx = StartMx; //KN.m/rad -> KN.m/rad; 
                    }
                    else
                    {
                        frameRls.StartTypeMx = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.StartValueMx = StartMx * momentMultiplier;
                    }
                }
                else
                {
                    if (Types[3] == '1')
                    {

                        frameRls.StartTypeMx = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.StartTypeMx = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (StartMy != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.StartTypeMy = AnalysisConnectivity.ConnectivityEnum.HINGED;
                        frameRls.StartValueMy = StartMy; //KN.m/rad -> KN.m/rad;
                    }
                    else
                    {
                        frameRls.StartTypeMy = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.StartValueMy = StartMy * momentMultiplier;
                    }
                }
                else
                {
                    if (Types[4] == '1')
                    {

                        frameRls.StartTypeMy = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.StartTypeMy = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (StartMz != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.StartTypeMz = AnalysisConnectivity.ConnectivityEnum.HINGED;
                        frameRls.StartValueMz = StartMz; //KN.m/rad -> KN.m/rad;
                    }
                    else
                    {
                        frameRls.StartTypeMz = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.StartValueMz = StartMz * momentMultiplier;
                    }
                }
                else
                {
                    if (Types[5] == '1')
                    {

                        frameRls.StartTypeMz = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.StartTypeMz = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                // The end degrees of freedom follow the same rules, using the second line's flag
                // string and values.
                if (EndUx != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.EndTypeUx = AnalysisConnectivity.ConnectivityEnum.FREE;
                        string errorMessage = Localization.GetText("albl_PartialReleaseEndUxNotManaged");
                        errorMessage = errorMessage.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(errorMessage, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                        skipRelease = true;
                    }
                    else
                    {
                        frameRls.EndTypeUx = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.EndValueUx = EndUx * forceMultiplier;
                    }
                }
                else
                {

                    if (Start_End[0] == '1')
                    {

                        frameRls.EndTypeUx = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.EndTypeUx = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }
                if (EndUy != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.EndTypeUy = AnalysisConnectivity.ConnectivityEnum.FREE;
                        string errorMessage = Localization.GetText("albl_PartialReleaseEndUyNotManaged");
                        errorMessage = errorMessage.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(errorMessage, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                        skipRelease = true;
                    }
                    else
                    {
                        frameRls.EndTypeUy = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.EndValueUy = EndUy * forceMultiplier;
                    }
                }
                else
                {
                    if (Start_End[1] == '1')
                    {
                        frameRls.EndTypeUy = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.EndTypeUy = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }
                if (EndUz != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.EndTypeUz = AnalysisConnectivity.ConnectivityEnum.FREE;
                        string errorMessage = Localization.GetText("albl_PartialReleaseEndUzNotManaged");
                        errorMessage = errorMessage.Replace("{0}", frameRls.MemberId.ToString());
                        log.Warning(errorMessage, LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS);
                        skipRelease = true;
                    }
                    else
                    {
                        frameRls.EndTypeUz = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.EndValueUz = EndUz * forceMultiplier;
                    }
                }
                else
                {

                    if (Start_End[2] == '1')
                    {

                        frameRls.EndTypeUz = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.EndTypeUz = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (EndMx != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.EndTypeMx = AnalysisConnectivity.ConnectivityEnum.HINGED;
                        frameRls.EndValueMx = EndMx; //KN.m/rad -> KN.m/rad
                    }
                    else
                    {
                        frameRls.EndTypeMx = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.EndValueMx = EndMx * momentMultiplier;
                    }
                }
                else
                {

                    if (Start_End[3] == '1')
                    {

                        frameRls.EndTypeMx = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.EndTypeMx = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (EndMy != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.EndTypeMy = AnalysisConnectivity.ConnectivityEnum.HINGED;
                        frameRls.EndValueMy = EndMy; //KN.m/rad -> KN.m/rad
                    }
                    else
                    {
                        frameRls.EndTypeMy = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.EndValueMy = EndMy * momentMultiplier;
                    }
                }
                else
                {

                    if (Start_End[4] == '1')
                    {

                        frameRls.EndTypeMy = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.EndTypeMy = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }

                if (EndMz != 0)
                {
                    if (rigidOrPartial == "NO")
                    {
                        frameRls.EndTypeMz = AnalysisConnectivity.ConnectivityEnum.HINGED;
                        frameRls.EndValueMz = EndMz; //KN.m/rad -> KN.m/rad
                    }
                    else
                    {
                        frameRls.EndTypeMz = AnalysisConnectivity.ConnectivityEnum.PARTIAL_FIXITY;
                        frameRls.EndValueMz = EndMz * momentMultiplier;
                    }
                }
                else
                {

                    if (Start_End[5] == '1')
                    {

                        frameRls.EndTypeMz = AnalysisConnectivity.ConnectivityEnum.FREE;
                    }
                    else
                    {
                        frameRls.EndTypeMz = AnalysisConnectivity.ConnectivityEnum.FIXED;
                    }
                }
                // A release with any dropped translational spring is left out of the model
                // entirely, and the method then returns false. ParseResultFile does not use that
                // result.
                if (skipRelease)
                {
                    hasErrors = true;
                }
                else
                {

                    resultModel.AddFrameRelease(frameRls);
                }
            }


            return !hasErrors;
        }

        /// <summary>
        /// Builds a member from fields 0 id, 1 type, 2 material, 3 section, 4 start node, 5 end
        /// node and 6 rotation, plus bracketed external id and guid in fields 7 and 8 for TSM
        /// exports.
        /// </summary>
        protected void BuildMemberElement(KeyValuePair<int, string[]> splitParametersById)
        {
            Member member = new Member();
            member.ID = Convert.ToInt32(splitParametersById.Value[0]);

            // BEAM gives an elastic frame and TRUSS an elastic truss. Any other type keeps the
            // member's default class and type.
            if (splitParametersById.Value[1].Trim(" \t".ToCharArray()) == "BEAM")
            {
                member.AnalysisClass = AnalysisPartAnalysisProperties.AnalysisClassEnum.ELASTIC;
                member.AnalysisType = AnalysisPart.AnalysisTypeEnum.FRAME;
            }
            else if (splitParametersById.Value[1].Trim(" \t".ToCharArray()) == "TRUSS")
            {
                member.AnalysisClass = AnalysisPartAnalysisProperties.AnalysisClassEnum.ELASTIC;
                member.AnalysisType = AnalysisPart.AnalysisTypeEnum.TRUSS;
            }

            int materialId = Utils.AcquireInt(splitParametersById.Value[2]);
            int startSectionId = Utils.AcquireInt(splitParametersById.Value[3]);
            // Start and end section ids both come from field 3, so every member gets the same
            // section at both ends.
            int endSectionId = Utils.AcquireInt(splitParametersById.Value[3]);
            int startNodeId = Utils.AcquireInt(splitParametersById.Value[4]);
            int endNodeId = Utils.AcquireInt(splitParametersById.Value[5]);
            double offsetValue = 0;

            // A rotation value raising FormatException leaves the rotation at 0.
            try
            {
                offsetValue = Utils.AcquireDouble(splitParametersById.Value[6]);
            }
            catch (FormatException)
            {
                //it contains alpha characteres
            }

            string externalId = string.Empty;
            string externalGuid = string.Empty;

            if (modelHandler.ExportFormat == ExportFormatEnum.TSM)
            {
                if (splitParametersById.Value.Length >= 8)
                {
                    // Brackets are stripped from the external id. For example, "[A12]" becomes
                    // "A12".
                    externalId = splitParametersById.Value[7].Replace("[", "").Replace("]", "").Trim();
                    member.ExternalId = externalId;
                }
                if (splitParametersById.Value.Length >= 9)
                {
                    externalGuid = splitParametersById.Value[8].Replace("[", "").Replace("]", "").Trim();
                    member.ExternalGuid = externalGuid;
                }
               
            }

            Section startSection = resultModel.GetSectionById(startSectionId);
            Section endSection = resultModel.GetSectionById(endSectionId);
            // A member whose section id is not in the model is dropped without a log entry.
            if (startSection == null || endSection == null)
            {
                return;
            }
            member.StartSection = startSection.Clone();
            member.EndSection = endSection.Clone();

            member.OffsetRotation = offsetValue;


            // Material and nodes are looked up by id without further checks here.
            Material material = resultModel.GetMaterialById(materialId);
            member.Material = material;
            Node startNode = resultModel.GetNodeById(startNodeId);
            member.StartNode = startNode;
            Node endNode = resultModel.GetNodeById(endNodeId);
            member.EndNode = endNode;

            // Swap start and end node in case of column rotation (only in one sense because of checkedler export that is in the same sense of Tekla).
            if (ProfileController.IsSwapNodeNeededForImport(startSection, member.IsVertical))
            {
                Node t = member.StartNode;
                member.StartNode = member.EndNode;
                member.EndNode = t;
            }

            // The section adjustment runs after any node swap, choosing the vertical or general
            // variant from member.IsVertical.
            if (member.IsVertical)
            {
                ProfileController.AdjustSectionForVerticalMemberForImport(ref member);
            }
            else
            {
                ProfileController.AdjustSectionForMemberForImport(ref member);
            }

            // Add offset 
            if (offsetsHash.ContainsKey(member.ID))
            {
                BeamEndOffset beamEndOffset = offsetsHash[member.ID];
                member.StartOffset = new Vector(beamEndOffset.SOX, beamEndOffset.SOY, beamEndOffset.SOZ);
                member.EndOffset = new Vector(beamEndOffset.EOX, beamEndOffset.EOY, beamEndOffset.EOZ);

            }

            resultModel.AddElement(member);
        }

        /// <summary>
        /// Builds a plate from fields 0 id, 1 type, 2 material, 3 thickness and 4 to 7 corner node
        /// ids, plus bracketed external id and guid in fields 8 and 9 for TSM exports. All four
        /// node fields must be integers even for a triangle.
        /// </summary>
        protected void BuildPlateElement(KeyValuePair<int, string[]> splitParametersById)
        {
            int id = splitParametersById.Key;

            Plate plate = new Plate();
            plate.ID = id;

            int materialId = Convert.ToInt32(splitParametersById.Value[2]);
            int thicknessId = Convert.ToInt32(splitParametersById.Value[3]);


            // WALL sets the wall analysis type. PLATE keeps the plate's default type.
            if (splitParametersById.Value[1].Trim(" \t".ToCharArray()) == "WALL")
            {
                plate.AnalysisType = AnalysisPart.AnalysisTypeEnum.WALL;
            }


            int coordinate1Id = Convert.ToInt32(splitParametersById.Value[4]);
            int coordinate2Id = Convert.ToInt32(splitParametersById.Value[5]);
            int coordinate3Id = Convert.ToInt32(splitParametersById.Value[6]);
            int coordinate4Id = Convert.ToInt32(splitParametersById.Value[7]);
            Node node1 = resultModel.GetNodeById(coordinate1Id);
            Node node2 = resultModel.GetNodeById(coordinate2Id);
            Node node3 = resultModel.GetNodeById(coordinate3Id);
            Node node4 = resultModel.GetNodeById(coordinate4Id);

            // The first three corner nodes must resolve, otherwise the plate is dropped. A fourth
            // corner that does not resolve leaves a three-node plate.
            if (node1 != null && node2 != null && node3 != null)
            {
                List<Node> nodes = new List<Node>();
                nodes.Add(node1);
                nodes.Add(node2);
                nodes.Add(node3);
                if (node4 != null)
                {
                    nodes.Add(node4);
                }
                // Thickness and material are looked up by id, so BuildThickness and BuildMaterials
                // must have run first.
                Thickness thickness = resultModel.GetThicknessById(thicknessId);
                Material material = resultModel.GetMaterialById(materialId);
                plate.Material = material;
                plate.Thickness = thickness;
                plate.Nodes = nodes;

                string externalId = string.Empty;
                string externalGuid = string.Empty;

                if (modelHandler.ExportFormat == ExportFormatEnum.TSM)
                {
                    if (splitParametersById.Value.Length >= 9)
                    {
                        externalId = splitParametersById.Value[8].Replace("[", "").Replace("]", "");
                        plate.ExternalId = externalId;
                    }
                    if (splitParametersById.Value.Length >= 10)
                    {
                        externalGuid = splitParametersById.Value[9].Replace("[", "").Replace("]", "");
                        plate.ExternalGuid = externalGuid;
                    }
                }

                resultModel.AddElement(plate);
            }
        }

        protected void BuildMemberLoads()
        {
            // Loads filed under a case name that has no load group, including the empty name used
            // before any *USE-STLD, are ignored.
            foreach (KeyValuePair<string, List<string[]>> entry in memberLoadHash)
            {
                string memberLoadHashKey = entry.Key;
                if (loadGroupByName.ContainsKey(memberLoadHashKey))
                {
                    LoadGroup lg = loadGroupByName[memberLoadHashKey];
                    foreach (string[] splitParametersById in entry.Value)
                    {
                        // Uses field 0 beam id, 1 class, 2 load type, 3 direction text, and fields
                        // 10 to 13 as the first and second distance/value pairs. A load on an id
                        // that is not a member is skipped.
                        if (splitParametersById.Length >= 18)
                        {
                            int beamId = Convert.ToInt32(splitParametersById[0]);

                            Element element = resultModel.GetElementById(beamId);

                            Member member = element as Member;
                            if (member != null)
                            {
                                Tekla.Structures.Geometry3d.Point memberStart = new Tekla.Structures.Geometry3d.Point(member.StartNode.X, member.StartNode.Y, member.StartNode.Z);
                                Tekla.Structures.Geometry3d.Point memberFinish = new Tekla.Structures.Geometry3d.Point(member.EndNode.X, member.EndNode.Y, member.EndNode.Z);
                                // The member length turns relative distances into absolute ones.
                                // For example, 0.5 on a member 6000 long gives a start distance of
                                // 3000.
                                double memberLength = Tekla.Structures.Geometry3d.Distance.PointToPoint(memberStart, memberFinish);

                                string countClass = splitParametersById[1].Trim();
                                string loadTypeString = splitParametersById[2].Trim();
                                string loadDescr = splitParametersById[3].Trim();
                                string dist1 = splitParametersById[10];
                                string val1 = splitParametersById[11];
                                string dist2 = splitParametersById[12];
                                string val2 = splitParametersById[13];
                                int teklaLoadType = 3;

                                bool skipLoad = false;

                                // Only BEAM-class records produce loads. A direction text
                                // containing "G" marks the load as global.
                                if (countClass == "BEAM")
                                {
                                    bool isGlobal = false;
                                    if (loadDescr.Contains("G"))
                                    {
                                        isGlobal = true;
                                    }

                                    MemberLoad ml = new MemberLoad();
                                    ml.BeamId = beamId;
                                    ml.CSCode = (isGlobal ? 1 : 0);
                                    ml.LoadGroup = lg;

                                    double firstDist = 0.0;
                                    double firstValue = 0.0;
                                    double secondDist = 0.0;
                                    double secondValue = 0.0;


                                    // A first distance or value that cannot be parsed marks the
                                    // load to be skipped.
                                    try
                                    {
                                        firstDist = Convert.ToDouble(dist1.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) * memberLength;
                                        firstValue = Convert.ToDouble(val1.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    }
                                    catch (FormatException)
                                    {
                                        skipLoad = true;
                                    }

                                    ml.StartDistance = firstDist;

                                    // Both value paths divide by lengthMultiplier. Every type
                                    // other than CONLOAD is also multiplied by 1e3. For example,
                                    // with both multipliers 1, a UNILOAD value of 2 gives 2000 and
                                    // a CONLOAD value of 2 gives 2.
                                    if (loadTypeString == "CONLOAD")
                                    {
                                        ml.StartValue = firstValue * forceMultiplier / lengthMultiplier;
                                    }
                                    else
                                    {
                                        ml.StartValue = (firstValue * forceMultiplier / lengthMultiplier) * 1e3;
                                    }

                                    if (!skipLoad)
                                    {
                                        // Concentrated Load
                                        if (loadTypeString == "CONLOAD")
                                        {
                                            
                                            // The axis is chosen by the first match of "X", then
                                            // "Y", otherwise Z. For example, "GZ" gives load type
                                            // 9 in global coordinates.
                                            if (loadDescr.Contains("X"))
                                            {
                                                teklaLoadType = 7; // Force X
                                            }
                                            else if (loadDescr.Contains("Y"))
                                            {
                                                teklaLoadType = 8; // Force Y
                                            }
                                            else
                                            {
                                                teklaLoadType = 9; // Force Z
                                            }

                                            ml.LoadType = teklaLoadType;
                                            resultModel.AddMemberLoad(ml);
                                        }
                                        // Uniform Load
                                        else if (loadTypeString == "UNILOAD")
                                        {
                                            // A uniform load also needs the second distance/value
                                            // pair. If either cannot be parsed, the load is
                                            // skipped.
                                            try
                                            {
                                                secondDist = Convert.ToDouble(dist2.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) * memberLength;
                                                secondValue = Convert.ToDouble(val2.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                            }
                                            catch (FormatException)
                                            {
                                                skipLoad = true;
                                            }

                                            if (!skipLoad)
                                            {
                                                ml.EndDistance = secondDist;
                                                ml.EndValue = (secondValue * forceMultiplier / lengthMultiplier) * 1e3;

                                                // Uniform loads use types 1, 2 and 3 by the same X,
                                                // then Y, otherwise Z rule.
                                                if (loadDescr.Contains("X"))
                                                {
                                                    teklaLoadType = 1; // Uniform X
                                                }
                                                else if (loadDescr.Contains("Y"))
                                                {
                                                    teklaLoadType = 2; // Uniform Y
                                                }
                                                else
                                                {
                                                    teklaLoadType = 3; // Uniform Z
                                                }

                                                ml.LoadType = teklaLoadType;
                                                resultModel.AddMemberLoad(ml);
                                            }
                                        }

                                    }

                                }

                            }


                        }
                    }
                }

            }
        }

        protected void BuildNodalLoads()
        {
            foreach (KeyValuePair<string, List<string[]>> entry in nodeLoadHash)
            {
                string nodeLoadHashKey = entry.Key;
                if (loadGroupByName.ContainsKey(nodeLoadHashKey))
                {
                    LoadGroup lg = loadGroupByName[nodeLoadHashKey];
                    foreach (string[] splitParametersById in entry.Value)
                    {
                        // Loads on node ids not in the model are skipped. Field 7 is read into
                        // loadTypeString and not used afterwards.
                        if (splitParametersById.Length >= 8)
                        {
                            int nodeId = Convert.ToInt32(splitParametersById[0]);

                            Node node = resultModel.GetNodeById(nodeId);
                            if (node != null)
                            {
                                double factorX = 0.0;
                                double factorY = 0.0;
                                double factorZ = 0.0;
                                double factorMX = 0.0;
                                double factorMY = 0.0;
                                double factorMZ = 0.0;
                                string loadTypeString = string.Empty;
                                bool skipLoad = false;
                                // If any of the six components cannot be parsed, the whole nodal
                                // load is dropped.
                                try
                                {
                                    factorX = Convert.ToDouble(splitParametersById[1].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    factorY = Convert.ToDouble(splitParametersById[2].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    factorZ = Convert.ToDouble(splitParametersById[3].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    factorMX = Convert.ToDouble(splitParametersById[4].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    factorMY = Convert.ToDouble(splitParametersById[5].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                    factorMZ = Convert.ToDouble(splitParametersById[6].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                }
                                catch (FormatException)
                                {
                                    skipLoad = true;
                                }
                                loadTypeString = splitParametersById[7];

                                if (!skipLoad)
                                {
                                    NodalLoad nl = new NodalLoad();
                                    // Forces are multiplied by forceMultiplier. Moments are also
                                    // divided by lengthMultiplier. For example, with a force
                                    // factor of 1000 and a length factor of 1, a moment of 5 gives
                                    // 5000.
                                    nl.Force = new Vector(factorX * forceMultiplier, factorY * forceMultiplier, factorZ * forceMultiplier);
                                    nl.Moment = new Vector(factorMX / lengthMultiplier * forceMultiplier, factorMY / lengthMultiplier * forceMultiplier, factorMZ / lengthMultiplier * forceMultiplier);

                                    nl.NodeId = nodeId;
                                    nl.LoadGroup = lg;

                                    resultModel.AddNodeLoad(nl);
                                }

                            }


                        }
                    }
                }

            }
        }

        /// <summary>
        /// Empties every raw map and the adapted-section list before reading. Subclasses that add
        /// maps can override it. The model and multipliers are reset in ParseResultFile instead.
        /// </summary>
        protected virtual void ClearMaps()
        {
            nodesHash.Clear();
            sectionsHash.Clear();
            materialsHash.Clear();
            elementsHash.Clear();
            memberReleasesHash.Clear();
            nodeRestraintsHash.Clear();
            thicknessHash.Clear();
            loadGroupHash.Clear();
            loadGroupByName.Clear();
            memberLoadHash.Clear();
            nodeLoadHash.Clear();
            offsetsHash.Clear();
            sectionAlreadyAdapted.Clear();
        }

        /// <summary>
        /// Turns one id or a range into a list of ids. A range is split on the characters ' ', 't'
        /// and 'o', so "3to5" gives 3, 4 and 5. A range whose start is above its end, or any
        /// non-numeric text, gives an empty list.
        /// </summary>
        protected List<int> GetListForInterval(string interval)
        {
            List<int> result = new List<int>();
            if (interval.Contains("to"))
            {
                string[] arrayInterval = interval.Split(" to".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                if (arrayInterval.Length > 1)
                {
                    try
                    {
                        int fromInt = Convert.ToInt32(arrayInterval[0]);
                        int toInt = Convert.ToInt32(arrayInterval[1]);
                        for (int i = fromInt; i <= toInt; i++)
                        {
                            result.Add(i);
                        }
                    }
                    catch (FormatException) { };
                }
            }
            else
            {
                try
                {
                    int id = Convert.ToInt32(interval);
                    result.Add(id);
                }
                catch (FormatException) { };
            }
            return result;
        }

        /// <summary>
        /// Maps a load-case code to a Tekla load group type. USER and any unknown code give
        /// LOAD_TYPE_NONE. The caller trims the code first.
        /// </summary>
        protected Tekla.Structures.Model.LoadGroup.LoadGroupType MapLoadType(string loadType)
        {
            Tekla.Structures.Model.LoadGroup.LoadGroupType loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_NONE;
            switch (loadType)
            {
                case "D":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_DEAD;
                    break;
                case "PS":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_PRESTRESS;
                    break;
                case "L":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_LIVE;
                    break;
                case "E":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_QUAKE;
                    break;
                case "USER":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_NONE;
                    break;
                case "S":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_SNOW;
                    break;
                case "W":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_WIND;
                    break;
                case "T":
                    loadGroupType = Tekla.Structures.Model.LoadGroup.LoadGroupType.LOAD_TYPE_TEMPERATURE;
                    break;
            }
            return loadGroupType;
        }
    }

}
