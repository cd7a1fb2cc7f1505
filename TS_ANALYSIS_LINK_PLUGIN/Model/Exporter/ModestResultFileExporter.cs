/*
 * Modest (TSM) variant of the result-file exporter. SetPlate turns each plate into a text block
 * holding the plate ID, the thickness ID and one start,end pair per edge, with the outline closed
 * back to the first node. It also records the plate's nodes and thickness in inherited shared
 * collections and passes its openings to SetComplexPlateOrOpening. PrintPlateThickness writes the
 * *TIPO section from the collected thicknesses. PrintMembers assembles the *ELEMENT section from
 * real members and fake beams, plus one *BIDI…*FINE block per plate. The print methods only read
 * what SetPlate stored, so every plate must be set before printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.Exporter
{
    public class ModestResultFileExporter : ResultFileExporter
    {
        public ModestResultFileExporter(ModelHandler modelHandler) : base(modelHandler)
        {

        }

        protected override void SetPlate(ValueObject.Plate plate)
        {
            //  CODICE InfraWorks -------------- CODICE BIM
            //  *ELEMENT
            //     122,QUAD4,    1,     1,    19,    21,    27,    32
            //*IDMATERIAL
            //     122,     1
            //*IDTHICK
            //     122,     1
            //*****************
            //  Material -------------  Mat_ID
            //  *IDMATERIAL
            //     1,     1,  175021192.0,         0.3,         7850.,        0.0000117,       235000.,       235000.
            OperationLog log = OperationLog.GetInstance();

            // Lines of the plate block: the first two hold the plate ID and its thickness ID, and
            // each remaining line holds one edge.
            List<string> toAdd = new List<string>();
            toAdd.Add('\t' + plate.ID.ToString());
            toAdd.Add('\t' + plate.Thickness.ID.ToString());
            
            for (int i = 0; i < plate.Nodes.Count; i++)
            {
                int nodeStart = plate.Nodes[i].ID;
                // The last node pairs with the first to close the outline, so there are as many
                // edges as nodes; e.g. nodes 19, 21, 27 give edges 19,21 then 21,27 then 27,19.
                int nodeEnd = i == plate.Nodes.Count - 1 ? plate.Nodes[0].ID : plate.Nodes[i + 1].ID;

                toAdd.Add('\t' + nodeStart.ToString() + ',' + nodeEnd.ToString());

                // Each edge end is recorded in nodeIdReallyUsedBy only once, so nodes shared by
                // several edges or plates are not duplicated.
                if (!this.nodeIdReallyUsedBy.Contains(nodeStart))
                {
                    this.nodeIdReallyUsedBy.Add(nodeStart);
                }
                if (!this.nodeIdReallyUsedBy.Contains(nodeEnd))
                {
                    this.nodeIdReallyUsedBy.Add(nodeEnd);
                }

  
            }

            Thickness thickness = plate.Thickness;
            // Plates that share a thickness register it once under its ID; the first Thickness
            // object seen for an ID is the one kept.
            if (!this.plateThickness.ContainsKey(thickness.ID))
            {
                this.plateThickness.Add(thickness.ID, thickness);
            }

            // If a plate ID is already present, its first block is kept and a later plate with the
            // same ID is ignored.
            if (!this.plateToExport.ContainsKey(plate.ID))
            {
                this.plateToExport.Add(plate.ID, string.Join(Environment.NewLine, toAdd));
            }

            if (plate.Openings.Count > 0)
            {               
                // -1 means unset. The first plate with openings fixes the index at one above the
                // largest member key present at that moment, or at 1 if there are none; e.g. keys
                // 3, 7 and 12 give 13.
                if (this.dummyMemberIndex == -1)
                {
                    // Dummy member = FAKE BEAM
                    this.dummyMemberIndex = this.memberToExport.Keys.Count == 0 ? 1 : (this.memberToExport.Keys.Max() + 1);
                }

                foreach (List<ValueObject.Node> opening in plate.Openings)
                {
                    // Each opening is passed on as its own node list.
                    this.SetComplexPlateOrOpening(opening);
                }
            }
            
        }

        protected override string PrintPlateThickness()
        {
            string thickness = string.Empty;

            // Thickness values are scaled by the export multiplier for the model's length unit;
            // material IDs pass through unchanged.
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());

            //*TIPO
            //ID, ID Cross, Thickness value
            //Thickness = Always fixed unit
            //House_wall,        2,     355021192.,          0.3,         7849.        , 3.e-005 ,      2.50000e-1
            //House_Roof,        1,     455021192.,          0.3,         7849.        , 3.e-005 ,      2.50000e-1
            //Es.1,      1,     100000000.,          0.3,         7850.        , 3.e-005 ,      1.00000e-2

            // Crossing material ID. Self material ID
            // Tek='Crossing1 {1}' Ext='1          100000000.00000000         7850.0000         3.00000e-005 0.30000 100.' Mat_ID=1 
            // Tek='Crossing2 {2}' Ext='2          100000000.00000000         7850.0000         3.00000e-005 0.30000 200.' Mat_ID=2 
            bool started = true;
            foreach (KeyValuePair<int, ValueObject.Thickness> item in this.plateThickness)
            {
                string stringToAdd = string.Empty;
                int thicknessId = item.Key;
                int thicknessMaterialId = item.Value.MaterialId;
                double thicknessValue = item.Value.Value;

                // *TIPO heads the section only when at least one thickness exists; with none, the
                // method returns an empty string.
                if (started)
                {
                    thickness += "*TIPO";
                    thickness += Environment.NewLine;
                    started = false;
                }

                // Each row holds a tab, the thickness ID, the material ID and the scaled
                // thickness, separated by commas with no padding.
                stringToAdd += '\t';
                stringToAdd += thicknessId.ToString();
                stringToAdd += ',';
                stringToAdd += thicknessMaterialId.ToString();
                stringToAdd += ',';
                stringToAdd += Utils.Format(thicknessValue * lengthMultiplier);
                stringToAdd += Environment.NewLine;

                thickness += stringToAdd;

            }
            return thickness;
        }

        /// <summary>
        /// Works in two passes: rows are first collected into memberStrings and plateStrings, then
        /// written with their section markers, so an empty group leaves just a blank line.
        /// </summary>
        protected override string PrintMembers()
        {
            List<string> memberStrings = new List<string>();
            List<string> plateStrings = new List<string>();
            StringBuilder sb = new StringBuilder();

            if (this.memberToExport.Count > 0)
            {
                #region Members

                foreach (KeyValuePair<int, ValueObject.Member> item in this.memberToExport)
                {
                    ValueObject.Member element = item.Value;

                    // Members whose IDs are in elementsReplaced or elementDiscarded are skipped
                    // here; the fake beams below are not filtered this way.
                    if (!this.elementsReplaced.Contains(element.ID) && !this.elementDiscarded.Contains(element.ID))
                    {
                        // Particular case that cross section 400+ (not exported by default) have an incorrect BetaAngle from API Object.GetBetaAngle()
                        // This wrong angle has the same value of the marker Point on the profile section. So we take the angle from the Profile Marker Point 1 for Start and from Marker Point 2 for End
                        string stringToAdd = string.Empty;

                        //BetaAngle
                        bool reversed = false;
                        double betaAngle = element.BetaAngle;

                        int profileID = element.StartSection.ID;
                        // just if it's a profile in database
                        if (profileID < 100000)
                            betaAngle = ProfileController.AdjustBetaAngleByProfile(modelHandler.AnalysisApplicationName, betaAngle, element, ref reversed);

                        // The angle is normalized whether or not it was adjusted.
                        betaAngle = ProfileController.NormalizeRotationAngle(betaAngle);

                        stringToAdd += '\t';
                        stringToAdd += element.ID.ToString();
                        stringToAdd += "\t,";
                        // LINEAR_BAR parts are written as BEAM; every other analysis type becomes
                        // TRUSS.
                        if (element.AnalysisType == Tekla.Structures.Analysis.AnalysisPart.AnalysisTypeEnum.LINEAR_BAR)
                        {
                            stringToAdd += "BEAM";
                        }
                        else
                        {
                            stringToAdd += "TRUSS";
                        }

                        stringToAdd += "\t,";
                        stringToAdd += element.Material.ID.ToString();
                        stringToAdd += "\t,";
                        stringToAdd += element.StartSection.ID.ToString();
                        stringToAdd += "\t,";
                        stringToAdd += (reversed ? element.EndNode.ID : element.StartNode.ID).ToString();
                        stringToAdd += "\t,";
                        stringToAdd += (reversed ? element.StartNode.ID : element.EndNode.ID).ToString();
                        stringToAdd += "\t,";
                        // Invariant culture keeps a dot as the decimal separator whatever the
                        // machine's locale.
                        stringToAdd += betaAngle.ToString(System.Globalization.CultureInfo.InvariantCulture);

                        // Add ID to import
                        stringToAdd += "\t; [";
                        stringToAdd += element.ModelID.ToString() + "]";

                        // ExporterFactory creates this class only for TSM, so objects it creates
                        // always pass this check. The GUID column uses ExternalGuid and falls back
                        // to ModelGUID when that is null or empty.
                        if (this.modelHandler.ExportFormat == ExportFormatEnum.TSM)
                        {
                            stringToAdd += "\t; [";

                            if (!string.IsNullOrEmpty(element.ExternalGuid))
                                stringToAdd += element.ExternalGuid + "]";
                            else
                                stringToAdd += element.ModelGUID + "]";
                        }


                        memberStrings.Add(stringToAdd);
                    }
                }
                #endregion
            }

            if (this.plateToExport.Count > 0)
            {
                #region Plate

                // Plate blocks were already formatted by SetPlate, so they are copied as stored.
                foreach (KeyValuePair<int, string> item in this.plateToExport)
                {
                    plateStrings.Add(item.Value);
                }
                #endregion
            }


            if (this.fakeMemberForComplexPlateToExport.Count > 0)
            {
                #region "Fake Beams" for complex plates

                // Fake beams are always written as BEAM with angle zero and their stored node
                // order, with no profile adjustment or reversal. They join the same *ELEMENT list
                // after the real members.
                foreach (KeyValuePair<int, ValueObject.Member> item in this.fakeMemberForComplexPlateToExport)
                {
                    ValueObject.Member element = item.Value;

                    string stringToAdd = string.Empty;

                    //BetaAngle
                    double betaAngle = 0;

                    int profileID = element.StartSection.ID;

                    stringToAdd += '\t';
                    stringToAdd += element.ID.ToString();
                    stringToAdd += "\t,";
                    stringToAdd += "BEAM";
                    stringToAdd += "\t,";
                    stringToAdd += element.Material.ID.ToString();
                    stringToAdd += "\t,";
                    stringToAdd += element.StartSection.ID.ToString();
                    stringToAdd += "\t,";
                    stringToAdd += element.StartNode.ID.ToString();
                    stringToAdd += "\t,";
                    stringToAdd += element.EndNode.ID.ToString();
                    stringToAdd += "\t,";
                    stringToAdd += betaAngle.ToString();
                    stringToAdd += "\t; FAKE BEAM";

                    memberStrings.Add(stringToAdd);
                }
                #endregion
            }


            // ELEMENTO
            if (memberStrings.Count == 0)
            {
                // With no rows, the section becomes a single blank line and no *ELEMENT header is
                // written.
                sb.Append(Environment.NewLine);
            }
            else
            {
                sb.Append("*ELEMENT");
                sb.Append(Environment.NewLine);

                foreach (string stringToAdd in memberStrings)
                {
                    sb.Append(stringToAdd);
                    sb.Append(Environment.NewLine);
                }

                sb.Append(Environment.NewLine);
            }

            // PIASTRE
            if (plateStrings.Count == 0)
            {
                sb.Append(Environment.NewLine);
            }
            else
            {
                // Each plate gets its own *BIDI … *FINE block rather than sharing one header.
                foreach (string stringToAdd in plateStrings)
                {
                    sb.Append("*BIDI");
                    sb.Append(Environment.NewLine);

                    sb.Append(stringToAdd);
                    sb.Append(Environment.NewLine);

                    sb.Append("*FINE");
                    sb.Append(Environment.NewLine);
                }

                // A blank line closes the plate section, matching the one after *ELEMENT.
                sb.Append(Environment.NewLine);
            }


            return sb.ToString();
        }
    }


}
