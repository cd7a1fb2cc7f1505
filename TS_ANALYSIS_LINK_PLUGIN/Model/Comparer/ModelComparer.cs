/*
 * Compares an analysis model held in the link (the actual model) with one read back from an
 * external analysis application (the acquired model) and sorts the differences into categories.
 * SetModels must run first: it filters skipped acquired elements, regroups the acquired members
 * and plates under the ModelIDs of the actual parts, and fills the new, missing, unaligned and
 * invalid lists. GetChanges then reads the unaligned and invalid lists so that it only reports
 * section, material, thickness, release and support changes for parts that matched cleanly. The
 * getters hand out the comparer's own lists, which later calls to SetModels clear or replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using Tekla.Structures.Geometry3d;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using Tekla.Structures.Analysis;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.Comparer
{
    /// <summary>
    /// Holds the results of the latest SetModels call between calls, so one instance compares one
    /// pair of models at a time.
    /// </summary>
    public class ModelComparer
    {
        /// <summary>
        /// Read only for its ExportFormat, which decides whether non-slab plates are skipped on
        /// import.
        /// </summary>
        protected ModelHandler modelHandler;
        /// <summary>
        /// After SetModels, holds the acquired members and plates that no actual part claimed
        /// during alignment; matched elements are removed from these lists as they are assigned.
        /// </summary>
        protected List<Member> newAcquiredMember = new List<Member>();
        protected List<Plate> newAcquiredPlate = new List<Plate>();

        /// <summary>
        /// Each list holds ModelIDs of actual parts. SetModels keeps the unaligned and missing
        /// lists unique with Contains checks, and AlignMembers and AlignPlates add to the unaligned
        /// lists once per part.
        /// </summary>
        protected List<int> unalignedMemberModelIds = new List<int>();
        protected List<int> unalignedPlateModelIds = new List<int>();
        protected List<int> missingMemberModelIds = new List<int>();
        protected List<int> missingPlateModelIds = new List<int>();
        /// <summary>
        /// Replaced with new list instances by the two SearchForInvalid methods rather than
        /// cleared, so a list obtained from a getter before a later SetModels call keeps the old
        /// results.
        /// </summary>
        protected List<int> invalidMemberModelIds = new List<int>();
        protected List<int> invalidPlateModelIds = new List<int>();

        /// <summary>
        /// The handler is kept by reference and its ExportFormat is read at each import check, not
        /// once at construction.
        /// </summary>
        public ModelComparer(ModelHandler modelHandler)
        {
            this.modelHandler = modelHandler;
        }

        /// <summary>
        /// Work runs in a fixed order: filter the acquired elements, align them to actual parts,
        /// then classify each actual part, then check each acquired part for mixed properties.
        /// Alignment must come first because it sets the ModelIDs of acquired elements and adds the
        /// aligned parts to the acquired model, and the later lookups by ModelID depend on both.
        /// </summary>
        public void SetModels(AnalysisDesignModel actualModel, AnalysisDesignModel acquiredModel)
        {
            // Clear the results of any previous compare models
            this.newAcquiredMember.Clear();
            this.newAcquiredPlate.Clear();

            unalignedMemberModelIds.Clear();
            unalignedPlateModelIds.Clear();
            missingMemberModelIds.Clear();
            missingPlateModelIds.Clear();

            OperationLog opLog = OperationLog.GetInstance();

            // Check for new and mising members/plates
            IEnumerator<Element> acquiredElementsEnumerator = acquiredModel.GetElementsEnumerator();
            // These locals hide the fields of the same name. The alignment calls remove matched
            // elements from them, so only the unmatched leftovers are stored in the fields
            // afterwards.
            List<Member> newAcquiredMember = new List<Member>();
            List<Plate> newAcquiredPlate = new List<Plate>();

            // Every acquired element lands in exactly one place: the member pool, the plate pool,
            // or the log when the import rule skips it. Elements that are neither Member nor Plate
            // are dropped silently.
            while (acquiredElementsEnumerator.MoveNext())
            {
                if (!IsElementSkippedInImport(acquiredElementsEnumerator.Current))
                {
                    if (acquiredElementsEnumerator.Current is Member)
                    {
                        newAcquiredMember.Add(acquiredElementsEnumerator.Current as Member);
                    }
                    else if (acquiredElementsEnumerator.Current is Plate)
                    {
                        newAcquiredPlate.Add(acquiredElementsEnumerator.Current as Plate);
                    }
                }
                else
                {
                    // The localized message is expected to contain the placeholder {0}, which is
                    // replaced with the element ID. If the text has no placeholder, the message is
                    // logged without the ID.
                    string text = Localization.GetText("albl_ElementImportSkipped");
                    text = text.Replace("{0}", acquiredElementsEnumerator.Current.ID.ToString());
                    opLog.Info(text);
                }
            }

            // Members are aligned before plates, but the two pools are separate, so the order does
            // not change which elements match.
            AlignMembers(actualModel, acquiredModel, newAcquiredMember);
            AlignPlates(actualModel, acquiredModel, newAcquiredPlate);

            // The fields were cleared at the top of the method and now point to the leftover
            // lists, so callers holding the old lists see them emptied.
            this.newAcquiredMember = newAcquiredMember;
            this.newAcquiredPlate = newAcquiredPlate;

            // Only the first element of each actual part decides whether it is treated as a member
            // or plate part. Parts with no elements are ignored entirely.
            IEnumerator<ModelPart> actualModelPartsEnumerator = actualModel.GetModelPartsEnumerator();
            while (actualModelPartsEnumerator.MoveNext())
            {
                ModelPart actualModelPart = actualModelPartsEnumerator.Current;
                // This lookup runs after alignment, so it can find parts that AlignMembers or
                // AlignPlates built and passed to AddModelPart.
                ModelPart acquiredModelPart = acquiredModel.GetModelPartById(actualModelPart.ModelID);
                if (actualModelPart.Elements.Count > 0)
                {
                    // A member part with no acquired counterpart is always reported as missing.
                    // Unlike plates, there is no skip check here.
                    if (actualModelPart.Elements[0] is Member)
                    {
                        if (acquiredModelPart != null)
                        {
                            // AlignMembers may already have added this ID, so the Contains check
                            // keeps the list free of duplicates.
                            if (!CheckMembersAlignment(actualModelPart, acquiredModelPart) && !unalignedMemberModelIds.Contains(actualModelPart.ModelID))
                            {
                                unalignedMemberModelIds.Add(actualModelPart.ModelID);
                            }
                        }
                        else
                        {
                            if (!missingMemberModelIds.Contains(actualModelPart.ModelID))
                            {
                                missingMemberModelIds.Add(actualModelPart.ModelID);
                            }
                        }
                    }
                    else if (actualModelPart.Elements[0] is Plate)
                    {
                        Plate plate = (actualModelPart.Elements[0] as Plate);
                        if (acquiredModelPart != null)
                        {
                            if (!CheckPlatesAlignment(actualModelPart, acquiredModelPart) && !unalignedPlateModelIds.Contains(actualModelPart.ModelID))
                            {
                                unalignedPlateModelIds.Add(actualModelPart.ModelID);
                            }
                        }
                        else
                        {
                            // A plate part without a counterpart counts as missing only when
                            // neither skip rule applies to its first plate. If a rule does apply,
                            // a log entry is written instead, so a plate that both rules skip
                            // produces two entries.
                            bool skippedInImport = IsElementSkippedInImport(actualModelPart);
                            bool skippedInExport = IsElementSkippedInExport(actualModelPart);

                            // Example: an actual plate with 5 nodes is skipped in export, so it
                            // never reaches the missing list even though no acquired part carries
                            // its ModelID.
                            if (!skippedInExport && !skippedInImport)
                            {
                                if (!missingPlateModelIds.Contains(actualModelPart.ModelID))
                                {
                                    missingPlateModelIds.Add(actualModelPart.ModelID);
                                }
                            }
                            if (skippedInImport)
                            {
                                string text = Localization.GetText("albl_ElementImportSkipped");
                                text = text.Replace("{0}", actualModelPart.Elements[0].ID.ToString());
                                opLog.Info(text);
                            }
                            if (skippedInExport)
                            {
                                string text = Localization.GetText("albl_ElementExportSkipped");
                                text = text.Replace("{0}", actualModelPart.Elements[0].ID.ToString());
                                opLog.Info(text);
                            }
                        }
                    }
                }
            }

            // Check for invalid members/plates within a same physical object
            SearchForInvalidMemberInSamePhysicalObject(acquiredModel);
            // Both searches run on the acquired model after alignment, so they see the ModelIDs
            // that alignment assigned to matched elements.
            SearchForInvalidPlateInSamePhysicalObject(acquiredModel);
        }

        /// <summary>
        /// Returns the live field, which holds acquired elements that matched no actual part, not a
        /// copy.
        /// </summary>
        public List<Member> GetNewMembers()
        {
            return this.newAcquiredMember;
        }

        public List<Plate> GetNewPlates()
        {
            return this.newAcquiredPlate;
        }

        /// <summary>
        /// Missing, unaligned and invalid lists are returned by reference. The next SetModels
        /// clears the missing and unaligned lists in place.
        /// </summary>
        public List<int> GetMissingMembersIdInExternalModel()
        {
            return this.missingMemberModelIds;
        }

        public List<int> GetMissingPlatesIdInExternalModel()
        {
            return this.missingPlateModelIds;
        }

        public List<int> GetUnalignedMembersIdInExternalModel()
        {
            return this.unalignedMemberModelIds;
        }

        public List<int> GetUnalignedPlatesIdInExternalModel()
        {
            return this.unalignedPlateModelIds;
        }

        /// <summary>
        /// The invalid lists are rebuilt as new instances by each SetModels, so callers should
        /// fetch them again after every comparison.
        /// </summary>
        public List<int> GetInvalidMembersModelIdInExternalModel()
        {
            return this.invalidMemberModelIds;
        }

        public List<int> GetInvalidPlatesModelIdInExternalModel()
        {
            return this.invalidPlateModelIds;
        }

        /// <summary>
        /// Depends on the unaligned and invalid lists from a previous SetModels over the same
        /// models. Each actual part is paired with the acquired part of the same ModelID, and only
        /// the first element of each pair is compared, because SetModels already flagged parts
        /// whose elements disagree. Results are keyed by ModelID for members and plates and by node
        /// ID for restraints.
        /// </summary>
        public void GetChanges(bool manageLoadsAndReleases, AnalysisDesignModel actualModel, AnalysisDesignModel externalModel, ref Dictionary<int, MemberChange> memberChanges, ref Dictionary<int, PlateChange> plateChanges, ref Dictionary<int, MemberReleasesChange> releasesChanges, ref Dictionary<int, NodeRestraintChange> restraintChanges)
        {
            // The caller's dictionaries are always replaced by new ones, so any entries passed in
            // are discarded.
            memberChanges = new Dictionary<int, MemberChange>();
            plateChanges = new Dictionary<int, PlateChange>();
            releasesChanges = new Dictionary<int, MemberReleasesChange>();
            restraintChanges = new Dictionary<int, NodeRestraintChange>();

            IEnumerator<ModelPart> actualModelPartsEnumerator = actualModel.GetModelPartsEnumerator();
            while (actualModelPartsEnumerator.MoveNext())
            {
                ModelPart actualModelPart = actualModelPartsEnumerator.Current;
                ModelPart acquiredModelPart = externalModel.GetModelPartById(actualModelPart.ModelID);
                int modelId = actualModelPart.ModelID;
                if (acquiredModelPart != null)
                {
                    if (actualModelPart.HasMembers())
                    {
                        // Parts flagged in SetModels are skipped, so no change is proposed from an
                        // acquired part whose members disagree with each other or whose length
                        // does not match.
                        if ((invalidMemberModelIds.Contains(modelId)) ||
                            (unalignedMemberModelIds.Contains(modelId))
                            )
                        {
                            continue;
                        }
                        // HasMembers is relied on to mean the first element is a Member on the
                        // actual side. The acquired side is only checked by the null test that
                        // follows.
                        Member actualMember = actualModelPart.Elements[0] as Member;
                        Member acquiredMember = acquiredModelPart.Elements[0] as Member;

                        // A failed cast leaves GetChanges at once. Any later parts and the node
                        // support comparison are then not processed, and the dictionaries keep
                        // only what was collected so far.
                        if (actualMember == null || acquiredMember == null)
                        {
                            return;
                        }
                        else
                        {
                            double resultMemberRotation = acquiredMember.OffsetRotation;
                            double resultProcessedLocalAxisRotation = ProfileController.NormalizeRotationAngle(resultMemberRotation);

                            bool ignored = false;
                            double actualLocalAxisRotation = ProfileController.AdjustBetaAngleByProfile(
                                actualModel.AnalysisApplicationName,
                                actualMember.BetaAngle,
                                actualMember,
                                ref ignored);
                            actualLocalAxisRotation = ProfileController.NormalizeRotationAngle(actualLocalAxisRotation);

                            // The acquired start section is cloned and renamed with the name
                            // mapped for the acquired material category, so the comparison and the
                            // MemberChange use the mapped name while the acquired member's own
                            // section stays as it is.
                            Section importedSection = ProfileController.CloneSectionForImport(acquiredMember.StartSection);
                            string originalSection = actualMember.StartSection.Name;
                            string resultSection = ProfileManager.MapToTekla(importedSection, acquiredMember.Material.Category);
                            importedSection.Name = resultSection;
                            Material resultMaterial = acquiredMember.Material;

                            // The mapped name is compared with the suffix (rov) removed. Example:
                            // an actual section ABC and a mapped name ABC(rov) count as equal,
                            // while ABC and ABD do not. A material name or warping flag difference
                            // alone is also enough to record a change.
                            if ((originalSection != resultSection.Replace("(rov)", string.Empty)) ||
                                (actualMember.Material.Name != resultMaterial.Name) ||
                                (actualMember.StartSection.UseWarpingEffect != importedSection.UseWarpingEffect)
                                )
                            {
                                // Writing through the indexer means a repeated ModelID keeps only
                                // the last change instead of throwing.
                                if (!memberChanges.ContainsKey(modelId))
                                {
                                    memberChanges.Add(modelId, null);
                                }

                                memberChanges[modelId] = new MemberChange(modelId, acquiredMember, actualMember, importedSection, resultMaterial);
                            }
                        }
                        if (manageLoadsAndReleases)
                        { // Compare releases only if there is at least member
                            // Releases are looked up by each member's own ID in its own model.
                            // When either side has no release record, no release change is
                            // reported.
                            FrameRls actualMemberReleases = actualModel.GetFrameReleasesForMember(actualMember.ID);
                            FrameRls resultMemberReleases = externalModel.GetFrameReleasesForMember(acquiredMember.ID);

                            if (actualMemberReleases != null && resultMemberReleases != null) {
                                if (HasReleaseChanged(actualMemberReleases, resultMemberReleases))
                                {
                                    // Add throws if the same ModelID reaches this point twice,
                                    // unlike the indexer used for member and plate changes.
                                    releasesChanges.Add(modelId, new MemberReleasesChange(modelId, actualMember, acquiredMember, resultMemberReleases, actualMemberReleases));
                                }
                            }
                        }
                    }
                    else if (actualModelPart.HasPlates())
                    {
                        // Same skip rule as for members: flagged plate parts never produce a
                        // PlateChange.
                        if ((invalidPlateModelIds.Contains(modelId)) ||
                            (unalignedPlateModelIds.Contains(modelId)))
                        {
                            continue;
                        }

                        Plate actualPlate = actualModelPart.Elements[0] as Plate;
                        Plate acquiredPlate = acquiredModelPart.Elements[0] as Plate;

                        if (actualPlate == null || acquiredPlate == null)
                        {
                            return;
                        }
                        else
                        {
                            string actualPlateMaterial = actualPlate.Material.Name;
                            string resultPlateMaterial = acquiredPlate.Material.Name;

                            // Thickness values are compared exactly, so any floating-point
                            // difference, however small, counts as a change. Offset thickness is
                            // not part of this test.
                            if ((actualPlate.Thickness.Value != acquiredPlate.Thickness.Value) || (actualPlateMaterial != resultPlateMaterial))
                            {
                                if (!plateChanges.ContainsKey(modelId))
                                {
                                    plateChanges.Add(modelId, null);
                                }

                                plateChanges[modelId] = new PlateChange(modelId, acquiredPlate, actualPlate, acquiredPlate.Thickness, acquiredPlate.Material);
                            }
                        }
                    }
                }
            }

            // Compare support conditions only when loads and releases are managed
            if (manageLoadsAndReleases)
            {
                // Nodes are paired by node ID, not by ModelID. Nodes that exist only in the
                // acquired model are never visited.
                IEnumerator<Node> actualNodeEnumerator = actualModel.GetNodesEnumerator();

                while (actualNodeEnumerator.MoveNext())
                {
                    Node actualPartNode = actualNodeEnumerator.Current;
                    Node acquiredPartNode = externalModel.GetNodeById(actualPartNode.ID);
                    if (acquiredPartNode != null)
                    {
                        // Each node's six support entries are joined into one string per node, so
                        // any difference in any entry makes the strings differ. Indexes 0 to 5
                        // must exist on both nodes.
                        string actualNodeSupport = string.Empty;
                        string resultNodeSupport = string.Empty;

                        // Reading supports
                        actualNodeSupport += actualPartNode.Supports[0].ToString();
                        actualNodeSupport += actualPartNode.Supports[1].ToString();
                        actualNodeSupport += actualPartNode.Supports[2].ToString();
                        actualNodeSupport += actualPartNode.Supports[3].ToString();
                        actualNodeSupport += actualPartNode.Supports[4].ToString();
                        actualNodeSupport += actualPartNode.Supports[5].ToString();

                        resultNodeSupport += acquiredPartNode.Supports[0].ToString();
                        resultNodeSupport += acquiredPartNode.Supports[1].ToString();
                        resultNodeSupport += acquiredPartNode.Supports[2].ToString();
                        resultNodeSupport += acquiredPartNode.Supports[3].ToString();
                        resultNodeSupport += acquiredPartNode.Supports[4].ToString();
                        resultNodeSupport += acquiredPartNode.Supports[5].ToString();

                        if (actualNodeSupport.CompareTo(resultNodeSupport) != 0)
                        {
                            // Keyed by the actual node ID. Add would throw if an ID repeated,
                            // which the single pass over unique nodes is relied on to prevent.
                            restraintChanges.Add(actualPartNode.ID, new NodeRestraintChange(acquiredPartNode, actualPartNode));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks all twelve degrees of freedom, the three moments and three translations at each
        /// end, and does not stop at the first difference. A degree counts as changed when its type
        /// differs, or when the types match and are not RES_FIXED but the values differ. Example:
        /// both ends RES_FIXED with values 0 and 5 is unchanged, while both of another type with
        /// the same values 0 and 5 is changed.
        /// </summary>
        protected bool HasReleaseChanged(FrameRls actualMemberReleases, FrameRls resultMemberReleases)
        {
            bool memberReleasesHasChanged = false;

            if (actualMemberReleases.EndTypeMx != resultMemberReleases.EndTypeMx)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                // When both sides are RES_FIXED, the stored value is ignored, since only non-fixed
                // types compare values.
                if (actualMemberReleases.EndTypeMx != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.EndValueMx != resultMemberReleases.EndValueMx)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.EndTypeMy != resultMemberReleases.EndTypeMy)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.EndTypeMy != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.EndValueMy != resultMemberReleases.EndValueMy)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.EndTypeMz != resultMemberReleases.EndTypeMz)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.EndTypeMz != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.EndValueMz != resultMemberReleases.EndValueMz)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.EndTypeUx != resultMemberReleases.EndTypeUx)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.EndTypeUx != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.EndValueUx != resultMemberReleases.EndValueUx)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.EndTypeUy != resultMemberReleases.EndTypeUy)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.EndTypeUy != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.EndValueUy != resultMemberReleases.EndValueUy)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.EndTypeUz != resultMemberReleases.EndTypeUz)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.EndTypeUz != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.EndValueUz != resultMemberReleases.EndValueUz)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.StartTypeMx != resultMemberReleases.StartTypeMx)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.StartTypeMx != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.StartValueMx != resultMemberReleases.StartValueMx)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.StartTypeMy != resultMemberReleases.StartTypeMy)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.StartTypeMy != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.StartValueMy != resultMemberReleases.StartValueMy)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.StartTypeMz != resultMemberReleases.StartTypeMz)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.StartTypeMz != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.StartValueMz != resultMemberReleases.StartValueMz)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.StartTypeUx != resultMemberReleases.StartTypeUx)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.StartTypeUx != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.StartValueUx != resultMemberReleases.StartValueUx)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.StartTypeUy != resultMemberReleases.StartTypeUy)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.StartTypeUy != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.StartValueUy != resultMemberReleases.StartValueUy)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            if (actualMemberReleases.StartTypeUz != resultMemberReleases.StartTypeUz)
            {
                memberReleasesHasChanged = true;
            }
            else
            {
                if (actualMemberReleases.StartTypeUz != Tekla.Structures.Model.Detail.ResTypeEnum.RES_FIXED)
                {
                    if (actualMemberReleases.StartValueUz != resultMemberReleases.StartValueUz)
                    {
                        memberReleasesHasChanged = true;
                    }
                }
            }

            // True if at least one of the twelve checks found a difference.
            return memberReleasesHasChanged;
        }

        /// <summary>
        /// Groups every Member of the model by ModelID and sorts each group by Progress. OrderBy is
        /// stable, so members with equal Progress keep their enumeration order. Elements that are
        /// not members are skipped, and an empty model gives an empty dictionary.
        /// </summary>
        protected Dictionary<int, List<Member>> AggregateMemberByModelId(AnalysisDesignModel model)
        {
            Dictionary<int, List<Member>> list = new Dictionary<int, List<Member>>();

            IEnumerator<Element> elements = model.GetElementsEnumerator();
            while (elements.MoveNext())
            {
                Member m = elements.Current as Member;
                if (m != null)
                {
                    int id = m.ModelID;

                    if (!list.ContainsKey(id))
                    {
                        list.Add(id, new List<Member>());
                    }

                    list[id].Add(m);
                }
            }

            List<int> keys = list.Keys.ToList();
            foreach (int key in keys)
            {
                // Keys are copied to a list first, because assigning through the indexer while
                // enumerating Keys would invalidate the enumerator.
                list[key] = list[key].OrderBy(o => o.Progress).ToList();
            }

            return list;
        }

        /// <summary>
        /// Same grouping and Progress ordering as the member version, applied to plates.
        /// </summary>
        protected Dictionary<int, List<Plate>> AggregatePlateByModelId(AnalysisDesignModel model)
        {
            Dictionary<int, List<Plate>> list = new Dictionary<int, List<Plate>>();

            IEnumerator<Element> elements = model.GetElementsEnumerator();
            while (elements.MoveNext())
            {
                Plate plate = elements.Current as Plate;
                if (plate != null)
                {
                    int id = plate.ModelID;

                    if (!list.ContainsKey(id))
                    {
                        list.Add(id, new List<Plate>());
                    }

                    list[id].Add(plate);
                }
            }

            List<int> keys = list.Keys.ToList();
            foreach (int key in keys)
            {
                list[key] = list[key].OrderBy(o => o.Progress).ToList();
            }

            return list;
        }

        /// <summary>
        /// For each actual member, chains together acquired members that cover it end to end, so
        /// one actual member split into several pieces externally is gathered into a single part.
        /// Matched members receive the actual part's ModelID and leave the pool, so each acquired
        /// member is assigned to at most one actual member. The aligned part is then checked by
        /// total length.
        /// </summary>
        protected void AlignMembers(AnalysisDesignModel actualModel, AnalysisDesignModel externalModel, List<Member> elementToBeProcessed)
        {
            IEnumerator<ModelPart> actualModelPartEnumerator = actualModel.GetModelPartsEnumerator();
            while (actualModelPartEnumerator.MoveNext())
            {
                ModelPart actualModelPart = actualModelPartEnumerator.Current;
                if (actualModelPart.HasMembers())
                {
                    int externalModelPartId = actualModelPart.ModelID;
                    // Reuses an acquired part that already has this ModelID, or starts an empty
                    // one that is only added to the model if something matches.
                    ModelPart alignedExternalModelPart = externalModel.GetModelPartById(externalModelPartId);
                    if (alignedExternalModelPart == null)
                    {
                        alignedExternalModelPart = new ModelPart(externalModelPartId);
                    }

                    foreach (Element actualElement in actualModelPart.Elements)
                    {
                        Member actualMember = actualElement as Member;
                        if (actualMember != null)
                        {

                            Node startNode = actualMember.StartNode;
                            Node endNode = actualMember.EndNode;

                            Point startPoint = new Point(startNode.X, startNode.Y, startNode.Z);
                            Point endPoint = new Point(endNode.X, endNode.Y, endNode.Z);
                            // The actual member's direction is used for every piece in the chain,
                            // so each piece must be parallel to the whole member, not to the
                            // previous piece.
                            Vector actualDir = new Vector(endPoint - startPoint);

                            Point referencePoint = new Point(startPoint);
                            Member candidateExternalMember = null;
                            bool memberInverted = false;
                            // Example: actual member (0,0,0) to (10,0,0), acquired pieces
                            // (0,0,0)-(4,0,0) and (10,0,0)-(4,0,0). The first piece starts at the
                            // reference point, so the reference moves to (4,0,0). The second ends
                            // there, so it matches mirrored, its start (10,0,0) becomes the
                            // reference, and it equals the end point, so the loop stops. The loop
                            // also stops when no piece touches the reference, and it must end
                            // because every match shrinks the pool.
                            while ((candidateExternalMember = GetMemberByPointAndDirection(elementToBeProcessed, referencePoint, actualDir, ref memberInverted)) != null)
                            {
                                // This changes the acquired element itself, so the invalid-part
                                // searches and later lookups see it under the actual part's
                                // ModelID.
                                candidateExternalMember.ModelID = externalModelPartId;
                                elementToBeProcessed.Remove(candidateExternalMember);
                                alignedExternalModelPart.AddElement(candidateExternalMember);

                                Point externalStartPoint = new Point(candidateExternalMember.StartNode.X,
                                                    candidateExternalMember.StartNode.Y,
                                                    candidateExternalMember.StartNode.Z);

                                Point externalEndPoint = new Point(candidateExternalMember.EndNode.X,
                                                   candidateExternalMember.EndNode.Y,
                                                   candidateExternalMember.EndNode.Z);

                                // The far end of the matched piece becomes the next reference: its
                                // end for a normal match, its start for a mirrored one.
                                Point actualReferencePoint = memberInverted ? externalStartPoint : externalEndPoint;

                                // Point distances are in the model's length units. A far end
                                // within 0.0001 of the actual end point finishes the chain for
                                // this actual member.
                                if (Distance.PointToPoint(endPoint, actualReferencePoint) > 0.0001)
                                {
                                    referencePoint = actualReferencePoint;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // Parts with no matched member are not added, so such actual parts reach
                    // SetModels' missing check without an acquired counterpart unless one already
                    // existed.
                    if (alignedExternalModelPart.Elements.Count > 0)
                    {
                        externalModel.AddModelPart(alignedExternalModelPart);
                        if (!CheckMembersAlignment(actualModelPart, alignedExternalModelPart))
                        {
                            unalignedMemberModelIds.Add(externalModelPartId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first member in list order that either starts at the reference point with a
        /// parallel direction, or ends there with a parallel reversed direction. The second case
        /// sets mirrored to true. Returns null when nothing matches.
        /// </summary>
        protected Member GetMemberByPointAndDirection(List<Member> memberList, Point referencePoint, Vector direction, ref bool mirrored)
        {
            // Reset on every call so a mirrored result from an earlier call cannot carry over to a
            // normal match or to null.
            mirrored = false;
            foreach (Member m in memberList)
            {
                Point mstartPoint = new Point(m.StartNode.X, m.StartNode.Y, m.StartNode.Z);
                Point mendPoint = new Point(m.EndNode.X, m.EndNode.Y, m.EndNode.Z);
                if (GeometryUtils.ArePointsEquals(mstartPoint, referencePoint))
                {
                    Vector dir = new Vector(mendPoint - mstartPoint);
                    if (GeometryUtils.AreVectorParallel(direction, dir))
                    {
                        return m;
                    }
                }
                else if (GeometryUtils.ArePointsEquals(mendPoint, referencePoint))
                {
                    // For a member touching at its end, the direction is taken from end to start,
                    // so a piece drawn backwards still matches the actual direction.
                    Vector dir = new Vector(mstartPoint - mendPoint);
                    if (GeometryUtils.AreVectorParallel(direction, dir))
                    {
                        mirrored = true;
                        return m;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches each actual plate to at most one acquired plate whose node positions are equal
        /// by GeometryUtils.ArePointsListsEqual. A part is unaligned when the number of matched
        /// plates differs from the number of actual elements. Virtual, so a subclass can replace
        /// the matching.
        /// </summary>
        protected virtual void AlignPlates(AnalysisDesignModel actualModel, AnalysisDesignModel externalModel, List<Plate> elementToBeProcessed)
        {
            IEnumerator<ModelPart> actualModelPartEnumerator = actualModel.GetModelPartsEnumerator();
            while (actualModelPartEnumerator.MoveNext())
            {
                ModelPart actualModelPart = actualModelPartEnumerator.Current;
                if (actualModelPart.HasPlates())
                {
                    int externalModelPartId = actualModelPart.ModelID;
                    ModelPart alignedExternalModelPart = externalModel.GetModelPartById(externalModelPartId);
                    if (alignedExternalModelPart == null)
                    {
                        alignedExternalModelPart = new ModelPart(externalModelPartId);
                    }

                    foreach (Element actualElement in actualModelPart.Elements)
                    {
                        Plate actualPlate = actualElement as Plate;
                        if (actualPlate != null)
                        {
                            // Unlike members, a plate is matched whole: a plate split into several
                            // pieces externally finds no candidate here.
                            Plate candidateExternalPlate = GetPlateByPoints(elementToBeProcessed, actualPlate.Nodes);
                            if (candidateExternalPlate != null)
                            {
                                candidateExternalPlate.ModelID = externalModelPartId;
                                elementToBeProcessed.Remove(candidateExternalPlate);
                                alignedExternalModelPart.AddElement(candidateExternalPlate);
                            }
                        }
                    }

                    if (alignedExternalModelPart.Elements.Count > 0)
                    {
                        externalModel.AddModelPart(alignedExternalModelPart);
                        // Counts include every element of the actual part, so a part with fewer
                        // matches than actual plates is marked unaligned, and so is a reused
                        // acquired part that already held extra elements.
                        if (alignedExternalModelPart.Elements.Count != actualModelPart.Elements.Count)
                        {
                            unalignedPlateModelIds.Add(externalModelPartId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Node coordinates are turned into points on both sides, and the first plate in list order
        /// whose point list equals the actual one is returned. Returns null if none match or the
        /// list is empty.
        /// </summary>
        protected Plate GetPlateByPoints(List<Plate> plateList, List<Node> nodes)
        {
            List<Point> actualPoints = new List<Point>();
            foreach (Node n in nodes)
            {
                Point point = new Point(n.X, n.Y, n.Z);
                actualPoints.Add(point);
            }

            foreach (Plate p in plateList)
            {
                List<Point> externalPoints = new List<Point>();
                foreach (Node n in p.Nodes)
                {
                    Point point = new Point(n.X, n.Y, n.Z);
                    externalPoints.Add(point);
                }

                if (GeometryUtils.ArePointsListsEqual(actualPoints, externalPoints))
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares only the summed lengths of the members in each part, within 0.00001. Example:
        /// one actual member of length 10 against acquired pieces of 4 and 6 is aligned. Pieces
        /// with the same total length but a different layout also pass, and two empty parts compare
        /// as aligned.
        /// </summary>
        protected bool CheckMembersAlignment(ModelPart actualModelPart, ModelPart acquiredModelPart)
        {
            double actualProfileLength = 0;
            double resultProfileLength = 0;

            foreach (Element element in actualModelPart.Elements)
            {
                Member member = element as Member;
                if (member != null)
                {
                    actualProfileLength += GeometryUtils.GetNodesDistance(member.StartNode, member.EndNode);
                }
            }

            foreach (Element element in acquiredModelPart.Elements)
            {
                Member member = element as Member;
                if (member != null)
                {
                    resultProfileLength += GeometryUtils.GetNodesDistance(member.StartNode, member.EndNode);
                }
            }

            if (Math.Abs(actualProfileLength - resultProfileLength) < 0.00001)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Plates are judged by element count only, with no geometry check.
        /// </summary>
        protected bool CheckPlatesAlignment(ModelPart actualModelPart, ModelPart acquiredModelPart)
        {
            return actualModelPart.Elements.Count == acquiredModelPart.Elements.Count;
        }

        /// <summary>
        /// Flags acquired parts whose members do not all share the first member's section name,
        /// offset rotation, material category and material name. Each part is checked separately
        /// and the reference values reset per part. Every value is compared exactly, so any offset
        /// rotation difference, however small, invalidates the part.
        /// </summary>
        protected void SearchForInvalidMemberInSamePhysicalObject(AnalysisDesignModel acquiredModel)
        {
            // A new list per call, which is why SetModels does not clear this field.
            invalidMemberModelIds = new List<int>();
            IEnumerator<ModelPart> acquiredModelPartsEnumerator = acquiredModel.GetModelPartsEnumerator();
            while (acquiredModelPartsEnumerator.MoveNext())
            {
                ModelPart acquiredModelPart = acquiredModelPartsEnumerator.Current;
                string firstSectionName = null;
				int firstSectionCategory = 0;
                string firstMaterialName = null;
                double firstOffsetRotation = 0;
                foreach (Element element in acquiredModelPart.Elements)
                {
                    Member member = element as Member;
                    if (member != null)
                    {
                        // A null first name marks that no member has been seen yet in this part.
                        // If a member's section name were itself null, the next member would
                        // become the reference.
                        if (firstSectionName == null)
                        {
                            firstSectionName = member.StartSection.Name;
                            firstOffsetRotation = member.OffsetRotation;
							firstSectionCategory = member.Material.Category;
							firstMaterialName = member.Material.Name;
                        }
                        else
                        {
							if ((firstSectionName != member.StartSection.Name) ||
                                (firstOffsetRotation != member.OffsetRotation) ||
                                (firstSectionCategory != member.Material.Category) ||
                                (firstMaterialName != member.Material.Name)
                                )
                            {
                                // The ModelID is taken from the differing member, which for
                                // aligned members equals the part's ID. The break records each
                                // part at most once.
                                invalidMemberModelIds.Add(member.ModelID);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same check as for members, using plate thickness value, thickness offset value and
        /// material name, all compared exactly.
        /// </summary>
        protected void SearchForInvalidPlateInSamePhysicalObject(AnalysisDesignModel acquiredModel)
        {
            invalidPlateModelIds = new List<int>();
            IEnumerator<ModelPart> acquiredModelPartsEnumerator = acquiredModel.GetModelPartsEnumerator();
            while (acquiredModelPartsEnumerator.MoveNext())
            {
                ModelPart acquiredModelPart = acquiredModelPartsEnumerator.Current;
                // A separate flag marks the first plate, since zero thickness and zero offset are
                // possible real values and cannot serve as markers.
                bool firstIteration = true;
                double firstPlateThickness = 0;
                double firstPlateOffsetThickness = 0;
                string firstMaterialName = null;
                foreach (Element element in acquiredModelPart.Elements)
                {
                    Plate plate = element as Plate;
                    if (plate != null)
                    {
                        if (firstIteration)
                        {
                            firstPlateThickness = plate.Thickness.Value;
                            firstPlateOffsetThickness = plate.Thickness.OffsetValue;
                            firstMaterialName = plate.Material.Name;
                            firstIteration = false;
                        }
                        else
                        {
                            if ((firstPlateThickness != plate.Thickness.Value) ||
                                (firstPlateOffsetThickness != plate.Thickness.OffsetValue) ||
                                (plate.Material.Name != firstMaterialName))
                            {
                                invalidPlateModelIds.Add(plate.ModelID);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires the part to have at least one element, which SetModels ensures before calling.
        /// Only the first element is tested, and it counts as skipped when it is a plate with more
        /// than four nodes or with any opening. Members are never skipped here.
        /// </summary>
        protected bool IsElementSkippedInExport(ModelPart modelPart)
        {
            bool elementSkipped = false;
            if ((modelPart.Elements[0] as Plate) != null)
            {
                if (((modelPart.Elements[0] as Plate).Nodes.Count > 4) ||
                    (modelPart.Elements[0] as Plate).Openings.Count != 0
                   )
                {
                    elementSkipped = true;
                }
            }

            return elementSkipped;
        }

        /// <summary>
        /// Only the first element decides for the whole part, so the part must not be empty.
        /// </summary>
        protected bool IsElementSkippedInImport(ModelPart modelPart)
        {
            return IsElementSkippedInImport(modelPart.Elements[0]);
        }


        /// <summary>
        /// A plate is skipped when the export format is not TSM and its analysis type is not SLAB.
        /// A member is skipped when its start section name is exactly CONTORNO, with matching being
        /// case sensitive. Other elements are never skipped, and subclasses can override the rule.
        /// </summary>
        protected virtual bool IsElementSkippedInImport(Element element)
        {
            bool elementSkipped = false;

            //If the plate analysis type is not slab and we are working with anything diferent to TSM file type we should skip the element
            if ((element as Plate) != null)
            {
                // With TSM export every plate is kept whatever its analysis type.
                if (this.modelHandler.ExportFormat != ExportFormatEnum.TSM)
                {
                    if ((element as Plate).AnalysisType != AnalysisPart.AnalysisTypeEnum.SLAB) {
                        elementSkipped = true;
                    }
                }
            }

            //skipping contornos
            if ((element as Member) != null)
            {
                // Plain string equality, so names differing in case or with extra spaces are not
                // skipped.
                if ((element as Member).StartSection.Name == "CONTORNO")
                {
                    elementSkipped = true;
                }
            }

            return elementSkipped;
        }
    }
}
