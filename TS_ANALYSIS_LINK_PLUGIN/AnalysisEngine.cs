/*
 * Runs the two supported plugin tasks against a ModelHandler. SetupEnvironment comes first: it
 * stores the handler, sets the design codes and loads the mapping and settings files whose paths
 * are read from the registry. Run builds the actual model and exports it. Import reads a
 * previously written analysis file back into an external model, compares it with the actual model,
 * shows the differences in a review dialog and applies only what the user accepts. Both tasks use
 * the same file path, <ModelPath>\Analysis\<AnalysisModelName>, taken from the handler; their
 * string argument is only tested for emptiness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;
using TS_ANALYSIS_LINK_PLUGIN.Model.MaterialManagement;
using TS_ANALYSIS_LINK_PLUGIN.View;
using System.Windows.Forms;
using TS_ANALYSIS_LINK_PLUGIN;
using TS_ANALYSIS_LINK_PLUGIN.ApplicationException;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using System.Collections;
using TS_ANALYSIS_LINK_PLUGIN.Handler;
using TS_ANALYSIS_LINK_PLUGIN.Model.Exporter;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using TS_ANALYSIS_LINK_PLUGIN.Model.Comparer;
using System.Xml;

namespace TS_ANALYSIS_LINK_PLUGIN
{
    public class AnalysisEngine
    {
        #region Fields

        /// <summary>
        /// Assigned by SetupEnvironment and read by every other method, so calling Run or Import on
        /// an engine that has not been set up dereferences null.
        /// </summary>
        private ModelHandler modelHandler;

        #endregion


        public void SetupEnvironment(String applicationName, ModelHandler modelHandler)
        {
            // Stored before anything else because LoadSettingsFile, the last step of this method,
            // writes ExternalGuidUDA into this handler.
            this.modelHandler = modelHandler;
            //Setting environment
            String environment = String.Empty;
            String materialMappingFilePath = String.Empty;
            String profileMappingFilePath = String.Empty;

            // Copies the Tekla advanced option XS_AD_ENVIRONMENT into environment; if the option
            // yields nothing, the variable stays an empty string and that empty value is passed
            // on.
            TeklaStructuresSettings.GetAdvancedOption("XS_AD_ENVIRONMENT", ref environment);
            // A SystemException from SetEnvironment is swallowed here, so setup goes on with
            // whatever codes EnvironmentManager then holds; exceptions of any other type propagate
            // to Plugin.Run.
            try
            {
                EnvironmentManager.SetEnvironment(applicationName, environment);
            }
            catch (ApplicationException.SystemException) { }

            // The three design codes are pushed into the static managers before either mapping
            // file is loaded below.
            MaterialManager.ConcreteCode = EnvironmentManager.ConcreteCode;
            MaterialManager.SteelCode = EnvironmentManager.SteelCode;
            ProfileManager.SectionCode = EnvironmentManager.SectionCode;

            // Each path comes from Tools.UtilRegGetStringValue, which yields an empty string when
            // the value is absent at every registry level or the lookup fails, so the loaders can
            // receive an empty path.
            materialMappingFilePath = Tools.UtilRegGetStringValue(applicationName, "MaterialMappingFile");
            profileMappingFilePath = Tools.UtilRegGetStringValue(applicationName, "ProfileMappingFile");
            MaterialManager.LoadMappingFile(materialMappingFilePath);
            ProfileManager.LoadMappingFile(profileMappingFilePath);
            LoadSettingsFile(Tools.UtilRegGetStringValue(applicationName, "SettingsFile"));
        }

        /// <summary>
        /// Takes the inner text of the first externalGuidUDA element found anywhere in the XML and
        /// stores it as the handler's ExternalGuidUDA. A missing file does nothing. Unreadable XML
        /// or an absent element also leaves the property as it was, because every exception is
        /// caught and dropped.
        /// </summary>
        private void LoadSettingsFile(String path)
        { 
            if (System.IO.File.Exists(path)) 
            { 
                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument(); 
                try 
                {
                    // The reader is disposed as the using block exits, even when Load or the
                    // lookup throws into the empty catch.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(path))
                    { 
                        xmlDocument.Load(sr); 
                        XmlNodeList list = xmlDocument.GetElementsByTagName("externalGuidUDA"); 
                        if (list.Count > 0) 
                        { 
                            this.modelHandler.ExternalGuidUDA = list[0].InnerText; 
                        } 
                    } 
                } 
                catch (Exception) 
                { 
                } 
            } 
        }


        #region Task Methods

        /// <summary>
        /// Exports the analysis model only when analysisModelName is not empty; a null argument
        /// throws NullReferenceException from Equals. The name is not used after that test; the
        /// output path is built from the handler's own ModelPath and AnalysisModelName.
        /// </summary>
        public void Run(String analysisModelName)
        {
            if (!analysisModelName.Equals(string.Empty))
            {
                //export analytical model
                IResultFileExporter exporter = ExporterFactory.GetExporter(this.modelHandler);
                // The handler's actual model is built after the exporter is chosen and before the
                // path is computed and anything is written.
                this.modelHandler.CreateActualModel();
                // Example: AnalysisModelName Frame1 gives <ModelPath>\Analysis\Frame1.
                string fileName = System.IO.Path.Combine(this.modelHandler.ModelPath, "Analysis", this.modelHandler.AnalysisModelName);
                // When Merge is set, the external model is first read from the same path, so it
                // exists before the exporter writes to that file.
                if (this.modelHandler.Merge) this.modelHandler.CreateExternalModel(fileName);
                exporter.Export(fileName);
            }
        }


        public void CreateModel(String analysisModelName, String filename)
        {
            if (!analysisModelName.Equals(string.Empty) && !filename.Equals(string.Empty))
            {
            }
        }

        public void OpenApplication(String analysisModelName)
        {
            if (!analysisModelName.Equals(string.Empty))
            {

            }
        }

        public void CloseApplication(String analysisModelName, String filename)
        {
            if (!analysisModelName.Equals(string.Empty) && !filename.Equals(string.Empty))
            {
            }
        }
        

        public void GetResults(String analysisModelName)
        {
        }

        public void GetResultsForSelected(String analysisModelName)
        {
            if (!analysisModelName.Equals(string.Empty))
            {
            }
        }

        /// <summary>
        /// Reads the analysis file back into an external model, compares it with the actual model,
        /// shows every difference in AggregatedResultForm and applies only the changes accepted
        /// there. If no external model can be created, or the dialog is not closed with OK, the
        /// actual model is left unchanged.
        /// </summary>
        public void Import(String applicationName, String analysisModelName)
        {
            // IsNullOrEmpty here, unlike the Equals test in Run, so a null name does nothing
            // instead of throwing.
            if (!String.IsNullOrEmpty(analysisModelName))
            {
                IResultFileExporter exporter = ExporterFactory.GetExporter(this.modelHandler);
                // Builds the actual model that the comparer is later paired with the external
                // model against.
                modelHandler.CreateActualModel();

                //Create external model

                string fileName = System.IO.Path.Combine(this.modelHandler.ModelPath, "Analysis", this.modelHandler.AnalysisModelName);
                // False means the file gave no external model; the user gets a localized stop
                // message and nothing else happens.
                Boolean imported = this.modelHandler.CreateExternalModel(fileName);

                if (!imported)
                {
                    String exceptionMessage = Localization.GetText("albl_MsgNoResultsMessage"),
                               exceptionMessageCaption = Localization.GetText("albl_MsgNoResultsCaption");
                    MessageBox.Show(exceptionMessage,
                                    exceptionMessageCaption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop);
                }else{
                    //More comparison
                    ModelComparer comparer = ComparerFactory.GetComparer(this.modelHandler);
                    // Both models are handed to the comparer before any of the queries below are
                    // made.
                    comparer.SetModels(this.modelHandler.ActualModel, this.modelHandler.ExternalModel);
                    // These id lists are later resolved through the actual model by
                    // GetModelPartsFromList, so they are used as actual-model part ids.
                    List<int> invalidMembersModelIdInExternalModel = comparer.GetInvalidMembersModelIdInExternalModel();
                    List<int> invalidPlatesModelIdInExternalModel = comparer.GetInvalidPlatesModelIdInExternalModel();
                    List<int> missingMembersInExternalModel = comparer.GetMissingMembersIdInExternalModel();
                    List<int> missingPlatesInExternalModel = comparer.GetMissingPlatesIdInExternalModel();
                    List<Member> newMembers = comparer.GetNewMembers();
                    List<Plate> newPlates = comparer.GetNewPlates();

                    // All four dictionaries start empty and are filled through ref by GetChanges
                    // below.
                    Dictionary<int, MemberChange> memberChanges = new Dictionary<int, MemberChange>();
                    Dictionary<int, PlateChange> plateChanges = new Dictionary<int, PlateChange>();
                    Dictionary<int, MemberReleasesChange> memberReleasesChanges = new Dictionary<int, MemberReleasesChange>();
                    Dictionary<int, NodeRestraintChange> nodeRestraintChanges = new Dictionary<int, NodeRestraintChange>();
                    // Keeps only the external model's frame releases whose MemberId belongs to a
                    // new member, keyed by that id, so the dialog can show them alongside the
                    // added elements.
                    Dictionary<int, FrameRls> memberReleasesForMembers = GetMemberReleasesForMembers(newMembers, this.modelHandler.ExternalModel.GetFrameReleasesEnumerator());


                    List<int> unalignedMembersInExternalModel = comparer.GetUnalignedMembersIdInExternalModel();
                    List<int> unalignedPlatesInExternalModel = comparer.GetUnalignedPlatesIdInExternalModel();

                    // ManageLoads is passed first; the four dictionaries are passed by ref and
                    // filled here.
                    comparer.GetChanges(this.modelHandler.ManageLoads,
                                        this.modelHandler.ActualModel,
                                        this.modelHandler.ExternalModel,
                                        ref memberChanges,
                                        ref plateChanges,
                                        ref memberReleasesChanges,
                                        ref nodeRestraintChanges);

                    // Members come first and plates after, each in comparer order, merged into one
                    // Element list for the dialog.
                    List<Element> newElements = new List<Element>();
                    foreach (Member member in newMembers)
                    {
                        newElements.Add(member);
                    }
                    foreach (Plate plate in newPlates)
                    {
                        newElements.Add(plate);
                    }
                    List<ModelPart> unalignedModelParts = new List<ModelPart>();
                    // AddRange appends to the list returned by the comparer, so the merged list
                    // holds plate ids followed by member ids. The missing and invalid lists below
                    // are merged the same way.
                    unalignedPlatesInExternalModel.AddRange(unalignedMembersInExternalModel);
                    // Ids with no matching part in the actual model are dropped, so each part list
                    // can be shorter than its id list.
                    unalignedModelParts = GetModelPartsFromList(this.modelHandler, unalignedPlatesInExternalModel);
                    List<ModelPart> missingModelParts = new List<ModelPart>();
                    missingPlatesInExternalModel.AddRange(missingMembersInExternalModel);
                    missingModelParts = GetModelPartsFromList(this.modelHandler, missingPlatesInExternalModel);
                    List<ModelPart> invalidModelParts = new List<ModelPart>();
                    invalidPlatesModelIdInExternalModel.AddRange(invalidMembersModelIdInExternalModel);
                    invalidModelParts = GetModelPartsFromList(this.modelHandler, invalidPlatesModelIdInExternalModel);

                    
                    // Every category is set on the form before it is shown.
                    AggregatedResultForm resultForm = new AggregatedResultForm(applicationName, this.modelHandler);

                    resultForm.SetMemberChanges(memberChanges);
                    resultForm.SetMemberReleasesChanges(memberReleasesChanges);
                    resultForm.SetNodeRestraintsChanges(nodeRestraintChanges);
                    resultForm.SetPlateChanges(plateChanges);
                    resultForm.SetManageLoads(this.modelHandler.ManageLoads);
                    resultForm.SetManageRestraintsAndReleases(this.modelHandler.ManageLoads);
                    resultForm.SetElementsAdded(newElements, memberReleasesForMembers);
                    resultForm.SetInvalidModelParts(invalidModelParts);
                    resultForm.SetMissingModelParts(missingModelParts);
                    resultForm.SetUnalignedModelParts(unalignedModelParts);
                    // Load additions and deletions are only computed and shown when loads are
                    // managed, the same condition that guards the load updates after the dialog.
                    if (this.modelHandler.ManageLoads)
                    {
                        List<MemberLoad> newMemberLoads = null, deletedMemberLoads = null;
                        List<NodalLoad> newNodalLoads = null, deletedNodalLoads = null;
                        // The four lists start null and are assigned by the handler through ref.
                        this.modelHandler.GetNewOrDeletedLoads(ref newMemberLoads, ref newNodalLoads, ref deletedMemberLoads, ref deletedNodalLoads);
                        resultForm.SetMemberLoadsAdded(newMemberLoads);
                        resultForm.SetNodalLoadsAdded(newNodalLoads);
                        resultForm.SetMemberLoadsDeleted(deletedMemberLoads);
                        resultForm.SetNodalLoadsDeleted(deletedNodalLoads);
                    }

                  
                    resultForm.Focus();
                    // Every write to the actual model sits inside this branch, so any dialog
                    // result other than OK ends the import without changes.
                    if (resultForm.ShowDialog() == DialogResult.OK)
                    {
                        // The accepted dictionaries are read from the form after it closes; they
                        // are the changes applied below.
                        Dictionary<int, MemberChange> memberChangesAccepted = resultForm.GetMemberChangesAccepted();
                        Dictionary<int, MemberReleasesChange> memberReleasesChangesAccepted = resultForm.GetMemberReleasesChangesAccepted();
                        Dictionary<int, PlateChange> plateChangesAccepted = resultForm.GetPlateChangesAccepted();
                        Dictionary<int, NodeRestraintChange> nodeRestraintChangesAccepted = resultForm.GetNodeRestraintsChangesAccepted();

                        //group change for actual model member
                        Dictionary<int, MemberChange> membersActualChanges = new Dictionary<int, MemberChange>();
                        foreach (KeyValuePair<int, MemberChange> entry in memberChangesAccepted)
                        {
                            int id = entry.Key;
                            MemberChange change = entry.Value;
                            // Re-keys each accepted change from its model id to the ID of the
                            // first actual member with that model id. Model ids with no actual
                            // member are skipped. Two model ids resolving to the same actual ID
                            // would make Add throw ArgumentException.
                            List<Member> actualMembers = modelHandler.GetActualMembersByModelID(id);
                            if (actualMembers.Count > 0)
                            {
                                membersActualChanges.Add(actualMembers[0].ID, change);
                            }
                        }
                        Dictionary<int, PlateChange> platesActualChanges = new Dictionary<int, PlateChange>();
                        foreach (KeyValuePair<int, PlateChange> entry in plateChangesAccepted)
                        {
                            int id = entry.Key;
                            PlateChange change = entry.Value;
                            // Same re-keying for plates, through the first actual plate found for
                            // each model id.
                            List<Plate> actualPlates = modelHandler.GetActualPlatesByModelID(id);
                            if (actualPlates.Count > 0)
                            {
                                platesActualChanges.Add(actualPlates[0].ID, change);
                            }
                        }


                        //clear status
                        this.modelHandler.ClearStatusAttributesFromActualModel();
                        ////Check analysis member not presented in the external model and put it as Deleted
                        this.modelHandler.SetDeletedStateToElementNotInExternalModel(missingModelParts);
                        ////Update actual model members
                        this.modelHandler.UpdateMemberChangesByMemberId(memberChangesAccepted,
                                                                        resultForm.AcceptPositionChangesFlag,
                                                                        memberReleasesChangesAccepted);
                        ////Update actual model plates
                        this.modelHandler.UpdatePlateChangesByPlateId(plateChangesAccepted);
                        ////Update actual model node restraints
                        this.modelHandler.UpdateNodeRestraintChangesByNodeID(nodeRestraintChangesAccepted);

                        // By this point status attributes have been cleared, missing parts marked
                        // deleted, and accepted member, plate and restraint changes applied. New
                        // elements are inserted after that, and loads are handled last.
                        bool mergeLoads = this.modelHandler.ManageLoads;
                        // The loads flag goes along with the new elements, so the handler knows
                        // whether to merge loads while inserting them.
                        bool atLeastOneNewElementCorrectlyInserted = this.modelHandler.InsertNewMembers(resultForm.GetNewElementsAccepted(), mergeLoads);
                        ////Update actual model loads
                        if (mergeLoads)
                        {
                            // Only when loads are managed, in this order: new member loads,
                            // deleted member loads, new nodal loads, deleted nodal loads.
                            this.modelHandler.InsertNewMemberLoads(resultForm.GetNewMemberLoadsAccepted());
                            this.modelHandler.DeleteMemberLoadsAccepted(resultForm.GetDeletedMemberLoadsAccepted());
                            this.modelHandler.InsertNewNodeLoad(resultForm.GetNewNodalLoadsAccepted());
                            this.modelHandler.DeleteNodalLoadsAccepted(resultForm.GetDeletedNodalLoadsAccepted());
                        }

                        // Warnings take precedence: if any were logged, the
                        // incompatible-constraints notice is skipped even when that category is
                        // present. The success message appears only when neither applies.
                        if (OperationLog.GetInstance().WarningsPresent)
                        {
                            String message = Localization.GetText("albl_MsgOperationCompletedWithWarningMessage");
                            MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (OperationLog.GetInstance().CheckCategoryLogPresence(TS_ANALYSIS_LINK_PLUGIN.Util.LogCategoryEnum.INCOMPATIBLE_CONSTRAINTS))
                        {
                            String message = Localization.GetText("albl_ImportWarningIncompatibleConstraints");
                            MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            String message = Localization.GetText("albl_MsgOperationCompletedMessage");
                            MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }


        #endregion


        #region Private Methods

        /// <summary>
        /// Looks up each id in the given handler's actual model and keeps the non-null parts in
        /// input order; an empty id list gives an empty result.
        /// </summary>
        private List<ModelPart> GetModelPartsFromList(ModelHandler modelHandler, List<int> ids)
        {
            List<ModelPart> result = new List<ModelPart>();
            foreach (int id in ids)
            {
                ModelPart modelPart = modelHandler.ActualModel.GetModelPartById(id);
                if(modelPart!=null)
                    result.Add(modelPart);
            }
            return result;
        }

        /// <summary>
        /// Walks the release enumerator once from its current position, keeping each release whose
        /// MemberId is among the given members' IDs. Example: new members 4 and 9 with releases for
        /// 2, 4 and 9 give keys 4 and 9. A second release for the same MemberId makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<int, FrameRls> GetMemberReleasesForMembers(List<Member> members, IEnumerator<FrameRls> memberReleases)
        {
            Dictionary<int, FrameRls> memberReleasesForMembers = new Dictionary<int, FrameRls>();

            // List.Contains scans linearly, so the work grows with the number of members times the
            // number of releases.
            List<int> memberIds = members.Select(o => o.ID).ToList();

            while (memberReleases.MoveNext())
            {
                FrameRls r = memberReleases.Current;
                if (memberIds.Contains(r.MemberId))
                    memberReleasesForMembers.Add(r.MemberId, r);
            }
            return memberReleasesForMembers;
        }


        #endregion
    }
}
