/*
 * Shows the differences between a model and its analysed result in checkable lists, lets the user
 * pick which ones to apply, and hands those picks back. A caller builds the form and can narrow
 * its scope with SetManageLoads and SetManageRestraintsAndReleases. It then fills each list
 * through the Set methods, shows the form as a dialog and, after OK, reads the matching Get
 * methods. Every row keeps its source object in Tag, and each getter returns the Tags of the
 * checked rows only, keyed where needed by the integer in the first column. Selecting rows in the
 * profile, thickness or issue lists restarts a 300 ms timer whose tick asks ModelHandler to
 * highlight the related elements, so a burst of selection changes gives one highlight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using TS_ANALYSIS_LINK_PLUGIN.View;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.View {
    /// <summary>
    /// The Designer fields and InitializeComponent at the bottom build the layout, and the code
    /// above depends on their column order. For example, the new-members list has eight columns,
    /// and indexes 4 to 7 are start release, end release, start restraint and end restraint.
    /// </summary>
    public class AggregatedResultForm : Form {

        /// <summary>
        /// Category shown in the first column of issue rows. Its ToString text is written there and
        /// parsed back with Enum.Parse on double-click, so renaming a member changes both the
        /// visible text and what the parse accepts.
        /// </summary>
        public enum IssueType {
            NOT_ALIGNED,
            MISSING,
            INVALID
        }

        /// <summary>
        /// Source of the highlighting calls and of the actual and external models looked up on
        /// double-click. It also supplies the analysis application name used when adjusting the
        /// beta angle.
        /// </summary>
        private ModelHandler modelHandler;
        /// <summary>
        /// Kept only so the details button can pass the same changes to its dialog. It stays null
        /// until SetMemberReleasesChanges runs.
        /// </summary>
        private Dictionary<int, MemberReleasesChange> releasesChanges;
        private string applicationName;
        
        /// <summary>
        /// Scope flags, all on by default. The setters below turn them off, and the release and
        /// restraint getters then return empty dictionaries whatever is checked.
        /// </summary>
        private bool manageLoads = true;
		private bool manageRestraints = true;
		private bool manageReleases = true;

		/// <summary>
		/// Localization runs after InitializeComponent because it rewrites the texts of controls
		/// that must already exist. LocalizeList then relabels list columns by index.
		/// </summary>
		public AggregatedResultForm(string applicationName, ModelHandler modelHandler) {
			this.applicationName = applicationName;
			this.modelHandler = modelHandler;
			InitializeComponent();
			Localization.Localize(this, applicationName);
			LocalizeList();
		}

		/// <summary>
		/// Reads a checkbox that the Designer sets checked and hidden, so this returns true unless
		/// code changes it.
		/// </summary>
		public bool AcceptPositionChangesFlag {
            get {
                return this.checkBoxAcceptPositionChanges.Checked;
            }
        }

		/// <summary>
		/// Removes the second tab page, the one holding all four load lists. The load setters and
		/// getters still work on the detached lists. Call this before the form is shown.
		/// </summary>
		public void SetManageLoads(bool manageIt) {
			manageLoads = manageIt;
			if (!manageIt)
				tabControl.TabPages.Remove(tabControl.TabPages[1]);
		}

		/// <summary>
		/// A column width of 0 hides the release and restraint columns of the new-members list
		/// without removing them, so subitem indexes used elsewhere stay valid. The flags also stop
		/// SetElementsAdded from filling those cells.
		/// </summary>
		public void SetManageRestraintsAndReleases(bool manageIt) {
			manageReleases = manageIt;
			manageRestraints = manageIt;
			if (!manageIt) {
				listViewNewMembers.Columns[4].Width = 0;
				listViewNewMembers.Columns[5].Width = 0;
				listViewNewMembers.Columns[6].Width = 0;
				listViewNewMembers.Columns[7].Width = 0;
				this.groupBoxReleases.Enabled = false;
				this.groupBoxRestraints.Enabled = false;
			}
		}


		/// <summary>
		/// The three issue setters append to the shared issues list without clearing it. Calling
		/// several of them, plus SetElementsDeleted, stacks rows of every category in one list.
		/// </summary>
		public void SetUnalignedModelParts(List<ModelPart> unalignedModelParts) {
			SetModelPartsForInvalidOrMissingOrUnaligned(unalignedModelParts, AggregatedResultForm.IssueType.NOT_ALIGNED);
		}

		public void SetMissingModelParts(List<ModelPart> missingModelParts) {
			SetModelPartsForInvalidOrMissingOrUnaligned(missingModelParts, AggregatedResultForm.IssueType.MISSING);
		}

		public void SetInvalidModelParts(List<ModelPart> invalidModelParts) {
			SetModelPartsForInvalidOrMissingOrUnaligned(invalidModelParts, AggregatedResultForm.IssueType.INVALID);
		}

		/// <summary>
		/// Clears and rebuilds the thickness list. The first column is the plate's own PlateId, not
		/// the dictionary key, and GetPlateChangesAccepted keys its result on that text.
		/// Thicknesses use the invariant culture, so 12.5 shows as "12.5" on any locale; both
		/// thicknesses must have values or .Value throws.
		/// </summary>
		public void SetPlateChanges(Dictionary<int, PlateChange> plateChanges) {
			this.listViewThicknessChange.Items.Clear();
			foreach (var plateChange in plateChanges) {
				var key = plateChange.Key;
				var change = plateChange.Value;

				var itemList = new ListViewItem(change.PlateId.ToString());
				itemList.SubItems.Add(change.OriginalThickness.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
				itemList.SubItems.Add(change.NewThickness.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
				itemList.SubItems.Add(change.OriginalMaterial.Name);
				itemList.SubItems.Add(change.NewMaterial.Name);

				itemList.Tag = change;
				listViewThicknessChange.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Clears and rebuilds the profile list, one row per change keyed by the dictionary key.
		/// Names that differ are drawn blue. Any "(rov)" text is removed from the new profile name
		/// before both display and comparison, so a new "P1(rov)" against an original "P1" counts
		/// as unchanged and stays black.
		/// </summary>
		public void SetMemberChanges(Dictionary<int, MemberChange> memberChanges) {
			this.listViewProfileChanges.Items.Clear();
			foreach (var profileChange in memberChanges) {
				var key = profileChange.Key;
				var change = profileChange.Value;
				var isProfileChanged = change.NewProfile.Name.Replace("(rov)", string.Empty) != change.OriginalProfile.Name;
				// The material test compares against the original member's material, the same name
				// that fills the old-material cell below.
				var isMaterialChanged = change.NewMaterial.Name != change.OriginalMember.Material.Name;
				var itemList = new ListViewItem(key.ToString());
				// Needed so the per-cell ForeColor set below takes effect; otherwise every cell
				// would use the row's style.
				itemList.UseItemStyleForSubItems = false;
				itemList.SubItems.Add(change.OriginalProfile.Name);
				var normalizedBetaAngle = ProfileController.NormalizeRotationAngle(change.ResultMember.BetaAngle);
				var isRotationDiff = false;
				normalizedBetaAngle = ProfileController.AdjustBetaAngleByProfile(this.modelHandler.AnalysisApplicationName, normalizedBetaAngle, change.ResultMember, ref isRotationDiff);
				var newProfileName = new ListViewItem.ListViewSubItem {
					Text = change.NewProfile.Name.Replace("(rov)", string.Empty),
					ForeColor = isProfileChanged ? Color.Blue : Color.Black
				};
				itemList.SubItems.Add(newProfileName); // prole2
				var normalizedOffsetRotation = ProfileController.NormalizeRotationAngle(change.ResultMember.OffsetRotation);
				// The two empty cells fill the rotation columns, which the Designer gives zero
				// width. This keeps the material cells under columns 5 and 6, where LocalizeList
				// labels them.
				itemList.SubItems.Add(string.Empty); // rotazione1
				itemList.SubItems.Add(string.Empty); // rotazione2
				itemList.SubItems.Add(change.OriginalMember.Material.Name); // mateiale1
				var newMaterialName = new ListViewItem.ListViewSubItem {
					Text = change.NewMaterial.Name,
					ForeColor = isMaterialChanged ? Color.Blue : Color.Black
				};
				itemList.SubItems.Add(newMaterialName); // mateiale2
				itemList.Tag = change;
				listViewProfileChanges.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Stores the dictionary for the details dialog, then rebuilds the releases list. Cells
		/// show only the six release types as 0/1 digits. The new start cell (index 2) or new end
		/// cell (index 4) turns blue when a moment value differs, so a cell can be blue even when
		/// its old and new texts are identical.
		/// </summary>
		public void SetMemberReleasesChanges(Dictionary<int, MemberReleasesChange> releasesChanges) {
			this.releasesChanges = releasesChanges;
			listViewReleasesChanges.Items.Clear();
			foreach(KeyValuePair<int,MemberReleasesChange> memberReleasesChanges in this.releasesChanges) {
                int key = memberReleasesChanges.Key;
                MemberReleasesChange change = memberReleasesChanges.Value;
				string logNewStart = LogStartRelease(change.NewMemberReleases);
				string logNewEnd = LogEndRelease(change.NewMemberReleases);
				string logOldStart = LogStartRelease(change.OriginalMemberReleases);
				string logOldEnd = LogEndRelease(change.OriginalMemberReleases);
				var itemList = new ListViewItem(key.ToString());
				itemList.UseItemStyleForSubItems = false;
				// Cells are added old before new, giving columns old start, new start, old end,
				// new end to match the Designer headers.
				itemList.SubItems.Add(logOldStart);
				itemList.SubItems.Add(logNewStart);
				itemList.SubItems.Add(logOldEnd);
				itemList.SubItems.Add(logNewEnd);
				itemList.Tag = change;
				if(HasStartReleaseValueChanged(change)) {
					itemList.SubItems[2].ForeColor = Color.Blue;
				}
				if (HasEndReleaseValueChanged(change)) {
					itemList.SubItems[4].ForeColor = Color.Blue;
				}
				listViewReleasesChanges.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Rebuilds the restraint list, with the original node's six support flags beside the
		/// result node's. No highlighting is applied here.
		/// </summary>
		public void SetNodeRestraintsChanges(Dictionary<int, NodeRestraintChange> restraintChanges) {
			listViewRestraintsChanges.Items.Clear();
			foreach(KeyValuePair<int, NodeRestraintChange> restraintChange in restraintChanges) {
				int key = restraintChange.Key;
				NodeRestraintChange change = restraintChange.Value;
				var resultNode = change.ResultNode;
				var originalNode = change.OriginalNode;
				var newRestraint = LogRestraints(resultNode);
				var oldRestraint = LogRestraints(originalNode);
				var itemList = new ListViewItem(key.ToString());
				itemList.UseItemStyleForSubItems = false;
				itemList.SubItems.Add(oldRestraint);
				itemList.SubItems.Add(newRestraint);
				itemList.Tag = change;
				listViewRestraintsChanges.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Rebuilds the new-elements list. Members get a start/end position, their start section
		/// name without "(rov)", and, when enabled, release and restraint flags. Plates get only
		/// their node coordinates and leave the profile, release and restraint cells empty.
		/// Elements of neither type still get a row with ID and material.
		/// </summary>
		public void SetElementsAdded(List<ValueObject.Element> membersAdded, Dictionary<int,FrameRls> releasesForNewElements = null) {
			listViewNewMembers.Items.Clear();
			foreach (var member in membersAdded) {
				var itemList = new ListViewItem(member.ID.ToString());

				var itemPosition = string.Empty;
				var itemProfile = string.Empty;
				var itemStartReleases = string.Empty;
				var itemEndReleases = string.Empty;
				var itemStartRestraints = string.Empty;
				var itemEndRestraints = string.Empty;
				if (member is Member) {
					var beam = member as Member;
					var startNode = beam.StartNode;
					var endNode = beam.EndNode;
					// A member from (0,0,0) to (5,0,3) gives "start (0,0,0) ; end (5,0,3) ".
					// Values are formatted with the current culture.
					itemPosition += "start (" + startNode.X.ToString() + "," + startNode.Y.ToString() + "," + startNode.Z.ToString() + ") ";
					itemPosition += "; end (" + endNode.X.ToString() + "," + endNode.Y.ToString() + "," + endNode.Z.ToString() + ") ";
					itemProfile = beam.StartSection.Name.Replace("(rov)", string.Empty);
					if (manageReleases) {
						// Releases come only from the optional map keyed by member ID. A null map
						// or a missing ID leaves both release cells empty.
						if (releasesForNewElements != null && releasesForNewElements.ContainsKey(beam.ID)) {
							FrameRls frameRls = releasesForNewElements[beam.ID];
							itemStartReleases = LogStartRelease(frameRls);
							itemEndReleases = LogEndRelease(frameRls);
						}
					}
					// Restraints are read from the member's own start and end nodes, not from the
					// releases map.
					if (manageRestraints) {
						itemStartRestraints = LogRestraints(startNode);
						itemEndRestraints = LogRestraints(endNode);
					}
				}

				if (member is Plate) {
					List<Node> nodeList = ((Plate)member).Nodes;
					bool firstOne = true;
					// Joins node coordinates with " ; ". Nodes (0,0,0) and (1,0,0) give "(0,0,0)
					// ; (1,0,0) ", because each coordinate group already ends in a space.
					foreach (var node in nodeList) {
						if (firstOne) {
							firstOne = false;
						}
						else {
							itemPosition += " ; ";
						}
						itemPosition += "(" + node.X + "," + node.Y + "," + node.Z + ") ";
					}
				}

				// The seven cells after the ID fill the eight columns in order. Hidden release and
				// restraint columns still receive cells, possibly empty, so indexes stay aligned.
				itemList.SubItems.Add(itemPosition);
				itemList.SubItems.Add(itemProfile);
				itemList.SubItems.Add(member.Material.Name);
				itemList.SubItems.Add(itemStartReleases);
				itemList.SubItems.Add(itemEndReleases);
				itemList.SubItems.Add(itemStartRestraints);
				itemList.SubItems.Add(itemEndRestraints);
				itemList.Tag = member;
				listViewNewMembers.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Appends to the issues list without clearing it, and labels each row MISSING like the
		/// issue rows. Its Tag is the Element itself, which decides behaviour: the highlight timer
		/// and double-click look for ModelPart tags, while GetDeletedElementsAccepted looks for
		/// Member or Plate tags.
		/// </summary>
		public void SetElementsDeleted(List<ValueObject.Element> elementsDeleted) {
			foreach (var element in elementsDeleted) {
				var itemList = new ListViewItem(IssueType.MISSING.ToString());
				itemList.SubItems.Add(element.ID.ToString());

				var itemPosition = string.Empty;
				var itemProfile = string.Empty;
				if (element is Member) {
					var startNode = ((Member)element).StartNode;
					var endNode = ((Member)element).EndNode;
					itemPosition += "start (" + startNode.X.ToString() + "," + startNode.Y.ToString() + "," + startNode.Z.ToString() + ") ";
					itemPosition += "; end (" + endNode.X.ToString() + "," + endNode.Y.ToString() + "," + endNode.Z.ToString() + ") ";
					itemProfile = ((Member)element).StartSection.Name.Replace("(rov)", string.Empty);
				}

				if (element is Plate) {
					List<Node> nodeList = ((Plate)element).Nodes;
					bool firstOne = true;
					foreach (var node in nodeList) {
						if (firstOne) {
							firstOne = false;
						}
						else {
							itemPosition += " ; ";
						}
						itemPosition += "(" + node.X + "," + node.Y + "," + node.Z + ") ";
					}
				}

				itemList.SubItems.Add(itemPosition);
				itemList.SubItems.Add(itemProfile);
				itemList.SubItems.Add(element.Material.Name);
				itemList.Tag = element;
				listViewIssues.Items.Add(itemList);
			}
		}

		/// <summary>
		/// All four load setters follow one pattern. Each clears its list, adds one row per load
		/// with values formatted by current-culture ToString, and keeps the load in Tag for the
		/// matching getter.
		/// </summary>
		public void SetMemberLoadsAdded(List<MemberLoad> memberLoads) {
			listViewMLAdded.Items.Clear();
			foreach (var memberLoad in memberLoads) {
				var memberId = memberLoad.BeamId.ToString();
				var stDist = memberLoad.StartDistance.ToString();
				var stVal = memberLoad.StartValue.ToString();
				var endDist = memberLoad.EndDistance.ToString();
				var endVal = memberLoad.EndValue.ToString();
				var itemList = new ListViewItem(memberId);
				itemList.SubItems.Add(stDist);
				itemList.SubItems.Add(stVal);
				itemList.SubItems.Add(endDist);
				itemList.SubItems.Add(endVal);
				itemList.Tag = memberLoad;
				listViewMLAdded.Items.Add(itemList);
			}
		}

		public void SetNodalLoadsAdded(List<NodalLoad> nodalLoads) {
			listViewNodalLoadsAdded.Items.Clear();
			foreach (var nodalLoad in nodalLoads) {
				var nodeId = nodalLoad.NodeId.ToString();
				var force = nodalLoad.Force.ToString();
				var moment = nodalLoad.Moment.ToString();
				var itemList = new ListViewItem(nodeId);
				itemList.SubItems.Add(force);
				itemList.SubItems.Add(moment);
				itemList.Tag = nodalLoad;
				listViewNodalLoadsAdded.Items.Add(itemList);
			}
		}

		public void SetMemberLoadsDeleted(List<MemberLoad> memberLoads) {
			listViewMemberLoadsDeleted.Items.Clear();
			foreach (var memberLoad in memberLoads) {
				var itemList = new ListViewItem(memberLoad.BeamId.ToString());
				itemList.SubItems.Add(memberLoad.StartDistance.ToString());
				itemList.SubItems.Add(memberLoad.StartValue.ToString());
				itemList.SubItems.Add(memberLoad.EndDistance.ToString());
				itemList.SubItems.Add(memberLoad.EndValue.ToString());
				itemList.Tag = memberLoad;
				listViewMemberLoadsDeleted.Items.Add(itemList);
			}
		}

		public void SetNodalLoadsDeleted(List<NodalLoad> nodalLoads) {
			listViewNodalLoadsDeleted.Items.Clear();
			foreach (var nodalLoad in nodalLoads) {
				var itemList = new ListViewItem(nodalLoad.NodeId.ToString());
				itemList.SubItems.Add(nodalLoad.Force.ToString());
				itemList.SubItems.Add(nodalLoad.Moment.ToString());
				itemList.Tag = nodalLoad;
				listViewNodalLoadsDeleted.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Collects checked thickness rows into a dictionary keyed by the integer parsed from the
		/// first cell, which is the PlateId written by SetPlateChanges. Two rows with the same
		/// PlateId would make Add throw.
		/// </summary>
		public Dictionary<int, PlateChange> GetPlateChangesAccepted() {
			var plateChangesAccepted = new Dictionary<int, PlateChange>();
			foreach (ListViewItem item in listViewThicknessChange.Items) {
				if (item.Checked) {
					var selectedPlate = (PlateChange)item.Tag;
					plateChangesAccepted.Add(Convert.ToInt32(item.SubItems[0].Text), selectedPlate);
				}
			}
			return plateChangesAccepted;
		}

		/// <summary>
		/// Same pattern for profile rows, keyed by the dictionary key that SetMemberChanges wrote
		/// as the row text.
		/// </summary>
		public Dictionary<int,MemberChange> GetMemberChangesAccepted() {
			Dictionary<int, MemberChange> memberChangesAccepted = new Dictionary<int, MemberChange>();
			foreach (ListViewItem item in listViewProfileChanges.Items) {
				if (item.Checked) {
					MemberChange selectedMember = (MemberChange)item.Tag;

							memberChangesAccepted.Add(Convert.ToInt32(item.SubItems[0].Text), selectedMember);
				}
			}
			return memberChangesAccepted;
		}

		/// <summary>
		/// Returns an empty dictionary when releases are out of scope, even if rows are checked.
		/// Otherwise the keys are the member IDs shown in the first column.
		/// </summary>
		public Dictionary<int,MemberReleasesChange> GetMemberReleasesChangesAccepted() {
			var releasesToChange = new Dictionary<int, MemberReleasesChange>();
			if (manageReleases) {
				foreach (ListViewItem item in listViewReleasesChanges.Items) {
					if (item.Checked) {
						MemberReleasesChange selectedMemberRelease = (MemberReleasesChange)item.Tag;
						releasesToChange.Add(Convert.ToInt32(item.SubItems[0].Text), selectedMemberRelease);
					}
				}
			}
			return releasesToChange;
		}

		/// <summary>
		/// Mirrors the release getter for node restraints, gated by manageRestraints.
		/// </summary>
		public Dictionary<int, NodeRestraintChange> GetNodeRestraintsChangesAccepted() {
			var restraintsToChange = new Dictionary<int, NodeRestraintChange>();
			if (manageRestraints) {
				foreach (ListViewItem item in listViewRestraintsChanges.Items) {
					if (item.Checked) {
						NodeRestraintChange selectedNodeRestraint = (NodeRestraintChange)item.Tag;
						restraintsToChange.Add(Convert.ToInt32(item.SubItems[0].Text), selectedNodeRestraint);
					}
				}
			}
			return restraintsToChange;
		}

		/// <summary>
		/// The 'as' cast skips rows whose Tag is not an Element instead of throwing.
		/// </summary>
		public List<ValueObject.Element> GetNewElementsAccepted() {
			var acceptedNewElements = new List<ValueObject.Element>();
			foreach (ListViewItem item in listViewNewMembers.Items) {
				if (item.Checked) {
					var acceptedElement = item.Tag as ValueObject.Element;
					if (null != acceptedElement) {
						acceptedNewElements.Add(acceptedElement);
					}
				}
			}
			return acceptedNewElements;
		}

		/// <summary>
		/// Reads the shared issues list but keeps only rows tagged with a Member or a Plate, which
		/// SetElementsDeleted creates. Rows tagged with anything else are left out.
		/// </summary>
		public List<ValueObject.Element> GetDeletedElementsAccepted() {
			var acceptedDeletedElements = new List<ValueObject.Element>();
			foreach (ListViewItem item in listViewIssues.Items) {
				if (item.Checked) {
					var acceptedElement = item.Tag as Member;
					if (null != acceptedElement) {
						acceptedDeletedElements.Add(acceptedElement);
					}
					var acceptedPlate = item.Tag as Plate;
					if (null != acceptedPlate) {
						acceptedDeletedElements.Add(acceptedPlate);
					}
				}
			}
			return acceptedDeletedElements;
		}

		/// <summary>
		/// The four load getters differ only in the list they read. Each keeps checked rows whose
		/// Tag casts to the expected load type.
		/// </summary>
		public List<MemberLoad> GetNewMemberLoadsAccepted() {
			var memberLoadsAccepted = new List<MemberLoad>();
			foreach (ListViewItem item in listViewMLAdded.Items) {
				if (item.Checked) {
					var acceptedLoad = item.Tag as MemberLoad;
					if (null != acceptedLoad) {
						memberLoadsAccepted.Add(acceptedLoad);
					}
				}
			}
			return memberLoadsAccepted;
		}

		public List<NodalLoad> GetNewNodalLoadsAccepted() {
			var nodalLoadsAdded = new List<NodalLoad>();
			foreach (ListViewItem item in listViewNodalLoadsAdded.Items) {
				if (item.Checked) {
					var acceptedLoad = item.Tag as NodalLoad;
					if (null != acceptedLoad) {
						nodalLoadsAdded.Add(acceptedLoad);
					}
				}
			}
			return nodalLoadsAdded;
		}

		public List<MemberLoad> GetDeletedMemberLoadsAccepted() {
			var memberLoadsDeletedAccepted = new List<MemberLoad>();
			foreach (ListViewItem item in listViewMemberLoadsDeleted.Items) {
				if (item.Checked) {
					var deletedLoad = item.Tag as MemberLoad;
					if (null != deletedLoad) {
						memberLoadsDeletedAccepted.Add(deletedLoad);
					}
				}
			}
			return memberLoadsDeletedAccepted;
		}

		public List<NodalLoad> GetDeletedNodalLoadsAccepted() {
			var nodalLoadsDeletedAccepted = new List<NodalLoad>();
			foreach (ListViewItem item in listViewNodalLoadsDeleted.Items) {
				if (item.Checked) {
					var deletedLoad = item.Tag as NodalLoad;
					if (null != deletedLoad) {
						nodalLoadsDeletedAccepted.Add(deletedLoad);
					}
				}
			}
			return nodalLoadsDeletedAccepted;
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it, and FormClosing then sees OK and shows
		/// no message.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e) {
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		/// <summary>
		/// Adds one row per model part, all with the same issue category. For members, the position
		/// runs from the first element's start node to the last element's end node, and the profile
		/// comes from the first element. For plates, only the first plate's nodes are listed. An
		/// empty Elements list throws at the material cell.
		/// </summary>
		private void SetModelPartsForInvalidOrMissingOrUnaligned(List<ModelPart> modelParts, IssueType issueType) {
			foreach (var modelPart in modelParts) {
				var itemList = new ListViewItem(issueType.ToString());
				// The Designer turns ShowItemToolTips on, so this localized category text appears
				// on hover.
				itemList.ToolTipText = LocalizeIssue(issueType);

				var itemPosition = string.Empty;
				var itemProfile = string.Empty;
				if (modelPart.HasMembers()) {
					var startNode = ((Member)modelPart.Elements[0]).StartNode;
					var endNode = ((Member)modelPart.Elements[modelPart.Elements.Count - 1]).EndNode;
					itemPosition += "start (" + startNode.X.ToString() + "," + startNode.Y.ToString() + "," + startNode.Z.ToString() + ") ";
					itemPosition += "; end (" + endNode.X.ToString() + "," + endNode.Y.ToString() + "," + endNode.Z.ToString() + ") ";
					itemProfile = ((Member)modelPart.Elements[0]).StartSection.Name.Replace("(rov)", string.Empty);
				}
				else if (modelPart.HasPlates()) {
					List<Node> nodeList = ((Plate)modelPart.Elements[0]).Nodes;
					bool firstOne = true;
					foreach (var node in nodeList) {
						if (firstOne) {
							firstOne = false;
						}
						else {
							itemPosition += " ; ";
						}
						itemPosition += "(" + node.X + "," + node.Y + "," + node.Z + ") ";
					}
				}

				itemList.SubItems.Add(modelPart.ModelID.ToString());
				itemList.SubItems.Add(itemPosition);
				itemList.SubItems.Add(itemProfile);
				itemList.SubItems.Add(modelPart.Elements[0].Material.Name);
				itemList.Tag = modelPart;
				listViewIssues.Items.Add(itemList);
			}
		}

		/// <summary>
		/// Encodes the first six Supports entries as one digit each: 0 for zero and 1 for any other
		/// value. Supports {1,1,1,0,0,0} gives "111000". Fewer than six entries throws.
		/// </summary>
		private string LogRestraints(Node resultNode) {
			string res = string.Empty;
			res += resultNode.Supports[0] == 0 ? "0" : "1";
			res += resultNode.Supports[1] == 0 ? "0" : "1";
			res += resultNode.Supports[2] == 0 ? "0" : "1";
			res += resultNode.Supports[3] == 0 ? "0" : "1";
			res += resultNode.Supports[4] == 0 ? "0" : "1";
			res += resultNode.Supports[5] == 0 ? "0" : "1";
			return res;
		}

		/// <summary>
		/// Encodes start release types in Ux, Uy, Uz, Mx, My, Mz order, 0 for zero and 1 otherwise.
		/// Only Mz non-zero gives "000001". Value magnitudes are not shown.
		/// </summary>
		private string LogStartRelease(ValueObject.FrameRls memberReleases) {
			string res = string.Empty;
			res += memberReleases.StartTypeUx == 0 ? "0" : "1";
			res += memberReleases.StartTypeUy == 0 ? "0" : "1";
			res += memberReleases.StartTypeUz == 0 ? "0" : "1";
			res += memberReleases.StartTypeMx == 0 ? "0" : "1";
			res += memberReleases.StartTypeMy == 0 ? "0" : "1";
			res += memberReleases.StartTypeMz == 0 ? "0" : "1";
			return res;
		}

		/// <summary>
		/// Same encoding for the end of the member.
		/// </summary>
		private string LogEndRelease( ValueObject.FrameRls memberReleases) {
			string res = string.Empty;
			res += memberReleases.EndTypeUx == 0 ? "0" : "1";
			res += memberReleases.EndTypeUy == 0 ? "0" : "1";
			res += memberReleases.EndTypeUz == 0 ? "0" : "1";
			res += memberReleases.EndTypeMx == 0 ? "0" : "1";
			res += memberReleases.EndTypeMy == 0 ? "0" : "1";
			res += memberReleases.EndTypeMz == 0 ? "0" : "1";
			return res;
		}

		/// <summary>
		/// Compares only the start moment values Mx, My and Mz, with exact equality. Translational
		/// values and the type flags are not part of this check.
		/// </summary>
		private bool HasStartReleaseValueChanged(MemberReleasesChange change) {
			if (change.NewMemberReleases.StartValueMx != change.OriginalMemberReleases.StartValueMx ||
				change.NewMemberReleases.StartValueMy != change.OriginalMemberReleases.StartValueMy ||
				change.NewMemberReleases.StartValueMz != change.OriginalMemberReleases.StartValueMz) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// End-side twin of the check above. It drives the blue colour of the new-end cell.
		/// </summary>
		private bool HasEndReleaseValueChanged(MemberReleasesChange change) {
			if (change.NewMemberReleases.EndValueMx != change.OriginalMemberReleases.EndValueMx ||
				change.NewMemberReleases.EndValueMy != change.OriginalMemberReleases.EndValueMy ||
				change.NewMemberReleases.EndValueMz != change.OriginalMemberReleases.EndValueMz) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Restarting the timer on each change means the highlight runs only after the selection
		/// has stayed still for the 300 ms interval set in the Designer.
		/// </summary>
		private void ListViewProfileChanges_SelectedIndexChanged(object sender, EventArgs e) {
			 this.timerSelection.Stop();
			 this.timerSelection.Start();
		}

		private void ListViewThicknessChange_SelectedIndexChanged(object sender, EventArgs e) {
			 this.timerPlateSelector.Stop();
			 this.timerPlateSelector.Start();
		}

		private void ListViewIssues_SelectedIndexChanged(object sender, EventArgs e) {
			 this.timerIssueSelector.Stop();
			 this.timerIssueSelector.Start();
		}

		/// <summary>
		/// Stops itself first so it fires once per burst. The timers are created enabled, so each
		/// also ticks once after the form appears and sends an empty list. This one highlights the
		/// original members of the selected profile rows.
		/// </summary>
		private void TimerSelection_Tick(object sender, EventArgs e) {
             this.timerSelection.Stop();
			 var selectedElements = new List<ValueObject.Element>();
			 foreach(ListViewItem item in this.listViewProfileChanges.Items) {
				 if(item.Selected && item.Tag is MemberChange) {
					selectedElements.Add((item.Tag as MemberChange).OriginalMember);
				 }
			 }
             this.modelHandler.HighlightMembers(selectedElements);
		}

		/// <summary>
		/// Same debounce for plate rows, highlighting each selected change's original plate.
		/// </summary>
		private void TimerPlateSelector_Tick(object sender, EventArgs e) {
			this.timerPlateSelector.Stop();
			var selectedElements = new List<ValueObject.Element>();
			foreach (ListViewItem item in this.listViewThicknessChange.Items) {
				if (item.Selected && item.Tag is PlateChange) {
					selectedElements.Add((item.Tag as PlateChange).OriginalPlate);
				}
			}
			this.modelHandler.HighlightMembers(selectedElements);
		}

		/// <summary>
		/// Highlights only the first element of each selected issue part. Rows without a ModelPart
		/// tag, or whose part has no elements, are skipped.
		/// </summary>
		private void TimerIssueSelector_Tick(object sender, EventArgs e) {
             this.timerIssueSelector.Stop();
			 var selectedIssues = new List<ValueObject.Element>();
			 foreach(ListViewItem item in this.listViewIssues.Items) {
				var modelPart = item.Tag as ModelPart;
				 if(item.Selected && null != modelPart && modelPart.Elements.Count > 0) {
					selectedIssues.Add(modelPart.Elements[0]);
				 }
			 }
             this.modelHandler.HighlightMembers(selectedIssues);
		}

		/// <summary>
		/// Checks every new-element row, the same as ButtonNewsSelectAll_Click.
		/// </summary>
		private void ButtonAcceptAllNew_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNewMembers.Items) {
				item.Checked = true;
			}
		}

		private void ButtonSelectAllProfiles_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewProfileChanges.Items) {
				item.Checked = true;
			}
		}

		/// <summary>
		/// The select-all and unselect-all handlers below only toggle Checked. The getters read
		/// that state, so these decide what the caller receives.
		/// </summary>
		private void ButtonNewsSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNewMembers.Items) {
				item.Checked = true;
			}
		}

		private void ButtonNewsUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNewMembers.Items) {
				item.Checked = false;
			}
		}

		private void ButtonProfilesSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewProfileChanges.Items) {
				item.Checked = true;
			}
		}

		private void ButtonProfilesUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewProfileChanges.Items) {
				item.Checked = false;
			}
		}

		private void ButtonThicknessSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewThicknessChange.Items) {
				item.Checked = true;
			}
		}

		private void ButtonThicknessUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewThicknessChange.Items) {
				item.Checked = false;
			}
		}

		private void ButtonDeleteSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewIssues.Items) {
				item.Checked = true;
			}
		}

		private void ButtonDeleteUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewIssues.Items) {
				item.Checked = false;
			}
		}

		private void ButtonAddMemberLoadsSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewMLAdded.Items) {
				item.Checked = true;
			}
		}

		private void ButtonAddMemberLoadsUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewMLAdded.Items) {
				item.Checked = false;
			}
		}

		private void ButtonDeleteMemberLoadsSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewMemberLoadsDeleted.Items) {
				item.Checked = true;
			}
		}

		private void ButtonDeleteMemberLoadsUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewMemberLoadsDeleted.Items) {
				item.Checked = false;
			}
		}

		private void ButtonAddNodalLoadsSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNodalLoadsAdded.Items) {
				item.Checked = true;
			}
		}

		private void ButtonAddNodalLoadsUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNodalLoadsAdded.Items) {
				item.Checked = false;
			}
		}

		private void ButtonDeleteNodalLoadsSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNodalLoadsDeleted.Items) {
				item.Checked = true;
			}
		}

		private void ButtonDeleteNodalLoadsUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewNodalLoadsDeleted.Items) {
				item.Checked = false;
			}
		}

		private void ButtonReleasesSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewReleasesChanges.Items) {
				item.Checked = true;
			}
		}

		private void ButtonReleasesUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewReleasesChanges.Items) {
				item.Checked = false;
			}
		}

		private void buttonRestraintsSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewRestraintsChanges.Items) {
				item.Checked = true;
			}
		}

		private void buttonRestraintsUnselectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listViewRestraintsChanges.Items) {
				item.Checked = false;
			}
		}

		/// <summary>
		/// Runs on every close. OK and Abort are skipped: the accept button sets OK, and the cancel
		/// button sets Abort after showing the same message itself. Any other result, such as
		/// closing the window directly, shows the message here.
		/// </summary>
		private void ResultForm_FormClosing(object sender, FormClosingEventArgs e) {
			var msg = Localization.GetText("albl_MsgOperationCancelledMessage");
			if (this.DialogResult != System.Windows.Forms.DialogResult.OK && this.DialogResult != System.Windows.Forms.DialogResult.Abort) {
				MessageBox.Show(msg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Shows the message before setting Abort, because FormClosing does not show it for Abort.
		/// </summary>
		private void ButtonCancel_Click(object sender, EventArgs e) {
			var msg = Localization.GetText("albl_MsgOperationCancelledMessage");
			MessageBox.Show(msg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = System.Windows.Forms.DialogResult.Abort;
		}

		/// <summary>
		/// Forces the form to repaint when the user switches tabs.
		/// </summary>
		private void TabControl_Selected(object sender, TabControlEventArgs e) {
			this.Invalidate();
		}

		/// <summary>
		/// Replaces the Designer column captions by index, so reordering Designer columns needs
		/// matching changes here and in the Set methods. Profile columns 3 and 4, the hidden
		/// rotation columns, keep their Designer captions.
		/// </summary>
		private void LocalizeList() {
			this.listViewNewMembers.Columns[0].Text = Localization.GetText("albl_NewElement");
			this.listViewNewMembers.Columns[1].Text = Localization.GetText("albl_NewPosition");
			this.listViewNewMembers.Columns[2].Text = Localization.GetText("albl_NewProfile");
			this.listViewNewMembers.Columns[3].Text = Localization.GetText("albl_NewMaterial");
			this.listViewNewMembers.Columns[4].Text = Localization.GetText("albl_NewStartRelease");
			this.listViewNewMembers.Columns[5].Text = Localization.GetText("albl_NewEndRelease");
			this.listViewNewMembers.Columns[6].Text = Localization.GetText("albl_NewStartRestraint");
			this.listViewNewMembers.Columns[7].Text = Localization.GetText("albl_NewEndRestraint");
			this.listViewIssues.Columns[0].Text = Localization.GetText("albl_IssueCategory");
			this.listViewIssues.Columns[1].Text = Localization.GetText("albl_IssueElement");
			this.listViewIssues.Columns[2].Text = Localization.GetText("albl_IssuePosition");
			this.listViewIssues.Columns[3].Text = Localization.GetText("albl_IssueProfile");
			this.listViewIssues.Columns[4].Text = Localization.GetText("albl_IssueMaterial");
			this.listViewProfileChanges.Columns[0].Text = Localization.GetText("albl_ProfileElement");
			this.listViewProfileChanges.Columns[1].Text = Localization.GetText("albl_ProfileOld");
			this.listViewProfileChanges.Columns[2].Text = Localization.GetText("albl_ProfileNew");
			this.listViewProfileChanges.Columns[5].Text = Localization.GetText("albl_MaterialOld");
			this.listViewProfileChanges.Columns[6].Text = Localization.GetText("albl_MaterialNew");
			this.listViewThicknessChange.Columns[0].Text = Localization.GetText("albl_ThicknessElement");
			this.listViewThicknessChange.Columns[1].Text = Localization.GetText("albl_ThicknessOld");
			this.listViewThicknessChange.Columns[2].Text = Localization.GetText("albl_ThicknessNew");
			this.listViewThicknessChange.Columns[3].Text = Localization.GetText("albl_MaterialOld");
			this.listViewThicknessChange.Columns[4].Text = Localization.GetText("albl_MaterialNew");
			this.listViewRestraintsChanges.Columns[0].Text = Localization.GetText("albl_RestraintElement");
			this.listViewRestraintsChanges.Columns[1].Text = Localization.GetText("albl_OldRestraint");
			this.listViewRestraintsChanges.Columns[2].Text = Localization.GetText("albl_NewRestraint");
			this.listViewReleasesChanges.Columns[0].Text = Localization.GetText("albl_ReleaseElement");
			this.listViewReleasesChanges.Columns[1].Text = Localization.GetText("albl_OldStartReleaseChange");
			this.listViewReleasesChanges.Columns[2].Text = Localization.GetText("albl_NewStartReleaseChange");
			this.listViewReleasesChanges.Columns[3].Text = Localization.GetText("albl_OldEndReleaseChange");
			this.listViewReleasesChanges.Columns[4].Text = Localization.GetText("albl_NewEndReleaseChange");
			this.listViewMLAdded.Columns[0].Text = Localization.GetText("albl_NewMLElement");
			this.listViewMLAdded.Columns[1].Text = Localization.GetText("albl_NewMLStDist");
			this.listViewMLAdded.Columns[2].Text = Localization.GetText("albl_NewMLStVal");
			this.listViewMLAdded.Columns[3].Text = Localization.GetText("albl_NewMLEndDist");
			this.listViewMLAdded.Columns[4].Text = Localization.GetText("albl_NewMLEndVal");
			this.listViewNodalLoadsAdded.Columns[0].Text = Localization.GetText("albl_NewNLNode");
			this.listViewNodalLoadsAdded.Columns[1].Text = Localization.GetText("albl_NewNLForce");
			this.listViewNodalLoadsAdded.Columns[2].Text = Localization.GetText("albl_NewNLMoment");
			this.listViewMemberLoadsDeleted.Columns[0].Text = Localization.GetText("albl_DelMLElement");
			this.listViewMemberLoadsDeleted.Columns[1].Text = Localization.GetText("albl_DelMLStDist");
			this.listViewMemberLoadsDeleted.Columns[2].Text = Localization.GetText("albl_DelMLStVal");
			this.listViewMemberLoadsDeleted.Columns[3].Text = Localization.GetText("albl_DelMLEndDist");
			this.listViewMemberLoadsDeleted.Columns[4].Text = Localization.GetText("albl_DelMLEndVal");
			this.listViewNodalLoadsDeleted.Columns[0].Text = Localization.GetText("albl_DelNLNode");
			this.listViewNodalLoadsDeleted.Columns[1].Text = Localization.GetText("albl_DelNLForce");
			this.listViewNodalLoadsDeleted.Columns[2].Text = Localization.GetText("albl_DelNLMoment");
			// The hidden position checkbox gets a fixed literal caption, not a localization key.
			this.checkBoxAcceptPositionChanges.Text = "accetta cambiamento posizione";
		}

		/// <summary>
		/// Text for issue-row tooltips. An unlisted value yields an empty string.
		/// </summary>
		private String LocalizeIssue(IssueType type) {
			var issueType = string.Empty;
			switch (type) {
				case IssueType.INVALID: {
					issueType = Localization.GetText("albl_IssueInvalid");
					break;
				}
				case IssueType.MISSING: {
					issueType = Localization.GetText("albl_IssueMissing");
					break;
				}
				case IssueType.NOT_ALIGNED: {
					issueType = Localization.GetText("albl_IssueNotAlign");
					break;
				}
			}
			return issueType;
		}

		/// <summary>
		/// Opens a modal detail dialog for the first selected issue row. The part is fetched by
		/// ModelID from both the actual and the external model. The category is recovered by
		/// parsing the row's first-column text back into IssueType. Rows whose Tag is not a
		/// ModelPart open nothing.
		/// </summary>
		private void ListViewIssues_DoubleClick(object sender, EventArgs e) {
			var selectedIndices = this.listViewIssues.SelectedIndices;
			if (selectedIndices.Count > 0) {
				var index = selectedIndices[0];
				if (index == -1) {
					return;
				}
				var modelPart = this.listViewIssues.Items[index].Tag as ModelPart;
				if (null != modelPart) {
					var actualModelPart = modelHandler.ActualModel.GetModelPartById(modelPart.ModelID);
					var externalModelPart = modelHandler.ExternalModel.GetModelPartById(modelPart.ModelID);
					var issueDetailsForm = new IssueDetailsForm(applicationName);
					issueDetailsForm.SetIssueInfo((IssueType)Enum.Parse(typeof(IssueType), this.listViewIssues.Items[index].Text), actualModelPart, externalModelPart);
					issueDetailsForm.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Passes the dictionary kept by SetMemberReleasesChanges, which is null if that setter was
		/// never called.
		/// </summary>
		private void ButtonReleaseChangesDetails_Click(object sender, EventArgs e) {
			var detailsForm = new MemberReleasesChangesDetailsForm(applicationName, releasesChanges);
			detailsForm.ShowDialog();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The container owns the three timers created with it, so Dispose below disposes them
		/// along with it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView listViewNewMembers;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBoxNewMembers;
		private System.Windows.Forms.GroupBox groupBoxProfileChanges;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListView listViewProfileChanges;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderPosition;
		private System.Windows.Forms.ColumnHeader columnHeaderMemberId;
		private System.Windows.Forms.ColumnHeader columnHeaderOldProfile;
		private System.Windows.Forms.ColumnHeader columnHeaderNewProfile;
		private System.Windows.Forms.ColumnHeader columnHeaderProfile;
		private System.Windows.Forms.ColumnHeader columnHeaderMaterial;
		/// <summary>
		/// One of three debounce timers, for profile, issue and plate selection. See their
		/// SelectedIndexChanged and Tick handlers.
		/// </summary>
		private System.Windows.Forms.Timer timerSelection;
		private System.Windows.Forms.Panel panelNews;
		private System.Windows.Forms.Panel panelNewsList;
		private System.Windows.Forms.Panel panelNewsButtons;
		private System.Windows.Forms.Button buttonNewsUnselectAll;
		private System.Windows.Forms.Button buttonNewsSelectAll;
		private System.Windows.Forms.Panel panelProfiles;
		private System.Windows.Forms.Panel panelProfilesList;
		private System.Windows.Forms.Panel panelProfilesButtons;
		private System.Windows.Forms.Button buttonProfilesUnselectAll;
		private System.Windows.Forms.Button buttonProfilesSelectAll;
		private System.Windows.Forms.Panel panelDeleted;
		private System.Windows.Forms.Panel panelDeletedList;
		private System.Windows.Forms.ListView listViewIssues;
		private System.Windows.Forms.ColumnHeader columnHeaderDeleteElement;
		private System.Windows.Forms.ColumnHeader columnHeaderDeletePosition;
		private System.Windows.Forms.ColumnHeader columnHeaderDeleteProfile;
		private System.Windows.Forms.ColumnHeader columnHeaderDeleteMaterial;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.GroupBox groupBoxIssues;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.SplitContainer splitContainerLoads;
		private System.Windows.Forms.Panel panelMemberLoads;
		private System.Windows.Forms.SplitContainer splitContainerMemberLoads;
		private System.Windows.Forms.Panel panelMemberLoadsAdded;
		private System.Windows.Forms.GroupBox groupBoxMemberLoadsAdded;
		private System.Windows.Forms.Panel panelMemberLoadsDeleted;
		private System.Windows.Forms.GroupBox groupBoxMemberLoadsDeleted;
		private System.Windows.Forms.Panel panelNodalLoads;
		private System.Windows.Forms.SplitContainer splitContainerNodalLoads;
		private System.Windows.Forms.Panel panelNodalLoadsAdded;
		private System.Windows.Forms.GroupBox groupBoxNodalLoadsAdded;
		private System.Windows.Forms.Panel panelNodalLoadsDeleted;
		private System.Windows.Forms.GroupBox groupBoxNodalLoadsDeleted;
		private System.Windows.Forms.ListView listViewMLAdded;
		private System.Windows.Forms.Button buttonAddMemberLoadsUnselectAll;
		private System.Windows.Forms.Button buttonAddMemberLoadsSelectAll;
		private System.Windows.Forms.ListView listViewMemberLoadsDeleted;
		private System.Windows.Forms.Button buttonDeleteMemberLoadsUnselectAll;
		private System.Windows.Forms.Button buttonDeleteMemberLoadsSelectAll;
		private System.Windows.Forms.ListView listViewNodalLoadsAdded;
		private System.Windows.Forms.Button buttonAddNodalLoadsUnselectAll;
		private System.Windows.Forms.Button buttonAddNodalLoadsSelectAll;
		private System.Windows.Forms.ListView listViewNodalLoadsDeleted;
		private System.Windows.Forms.Button buttonDeleteNodalLoadsUnselectAll;
		private System.Windows.Forms.Button buttonDeleteNodalLoadsSelectAll;
		private System.Windows.Forms.ColumnHeader cHeaderBeam;
		private System.Windows.Forms.ColumnHeader cHeaderStartDist;
		private System.Windows.Forms.ColumnHeader cHeaderStartVal;
		private System.Windows.Forms.ColumnHeader cHeaderEndDist;
		private System.Windows.Forms.ColumnHeader cHeaderEndVal;
		private System.Windows.Forms.ColumnHeader columnHeaderDMemberId;
		private System.Windows.Forms.ColumnHeader columnHeaderDStartDist;
		private System.Windows.Forms.ColumnHeader columnHeaderDStartVal;
		private System.Windows.Forms.ColumnHeader columnHeaderDEndDist;
		private System.Windows.Forms.ColumnHeader columnHeaderDEndVal;
		private System.Windows.Forms.ColumnHeader columnHeaderNodeId;
		private System.Windows.Forms.ColumnHeader columnHeaderForce;
		private System.Windows.Forms.ColumnHeader columnHeaderMoment;
		private System.Windows.Forms.ColumnHeader columnHeaderDNodeId;
		private System.Windows.Forms.ColumnHeader columnHeaderDForce;
		private System.Windows.Forms.ColumnHeader columnHeaderDMoment;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// The Designer sets this checked and invisible; AcceptPositionChangesFlag reads it.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxAcceptPositionChanges;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox groupBoxThickness;
		private System.Windows.Forms.ListView listViewThicknessChange;
		private System.Windows.Forms.ColumnHeader columnHeaderPlateID;
		private System.Windows.Forms.ColumnHeader columnHeaderOldThickness;
		private System.Windows.Forms.ColumnHeader columnHeaderNewThickness;
		private System.Windows.Forms.Panel panelThicknessChangesButton;
		private System.Windows.Forms.Button buttonThicknessUnselectAll;
		private System.Windows.Forms.Button buttonThicknessSelectAll;
		private System.Windows.Forms.ColumnHeader columnHeaderRotationOld;
		private System.Windows.Forms.ColumnHeader columnHeaderRotationNew;
		private System.Windows.Forms.ColumnHeader columnHeaderCategory;
		private System.Windows.Forms.Timer timerIssueSelector;
		private System.Windows.Forms.Timer timerPlateSelector;
		private System.Windows.Forms.ColumnHeader columnHeaderOldMaterial;
		private System.Windows.Forms.ColumnHeader columnHeaderNewMaterial;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.ColumnHeader columnHeaderPlOldMaterial;
		private System.Windows.Forms.ColumnHeader columnHeaderPlNewMaterial;
		private System.Windows.Forms.SplitContainer splitContainer4;
		private System.Windows.Forms.GroupBox groupBoxReleases;
		private System.Windows.Forms.Panel panelListReleases;
		private System.Windows.Forms.ListView listViewReleasesChanges;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Panel panelTopReleases;
		private System.Windows.Forms.Button buttonReleasesUnselectAll;
		private System.Windows.Forms.Button buttonReleasesSelectAll;
		private System.Windows.Forms.SplitContainer splitContainerCentral;
		private System.Windows.Forms.GroupBox groupBoxRestraints;
		private System.Windows.Forms.Panel panelRestraintsList;
		private System.Windows.Forms.ListView listViewRestraintsChanges;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.Panel panelRestraintsButtons;
		private System.Windows.Forms.Button buttonRestraintsUnselectAll;
		private System.Windows.Forms.Button buttonRestraintsSelectAll;
		private System.Windows.Forms.ColumnHeader columnHeaderStartRelease;
		private System.Windows.Forms.ColumnHeader columnHeaderEndRelease;
		private System.Windows.Forms.ColumnHeader columnHeaderStartRestraint;
		private System.Windows.Forms.ColumnHeader columnHeaderEndRestraint;
		private System.Windows.Forms.Button buttonReleaseChangesDetails;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Disposes the component container only when called through Dispose(), not from a
			// finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			ListViewItem listViewItem42 = new ListViewItem("wefqerwegf");
			this.listViewNewMembers = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPosition = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderProfile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMaterial = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStartRelease = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderEndRelease = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStartRestraint = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderEndRestraint = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.groupBoxNewMembers = new System.Windows.Forms.GroupBox();
			this.panelNews = new System.Windows.Forms.Panel();
			this.panelNewsList = new System.Windows.Forms.Panel();
			this.panelNewsButtons = new System.Windows.Forms.Panel();
			this.buttonNewsUnselectAll = new System.Windows.Forms.Button();
			this.buttonNewsSelectAll = new System.Windows.Forms.Button();
			this.splitContainerCentral = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.groupBoxProfileChanges = new System.Windows.Forms.GroupBox();
			this.panelProfiles = new System.Windows.Forms.Panel();
			this.panelProfilesList = new System.Windows.Forms.Panel();
			this.listViewProfileChanges = new System.Windows.Forms.ListView();
			this.columnHeaderMemberId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOldProfile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNewProfile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRotationOld = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRotationNew = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOldMaterial = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNewMaterial = new System.Windows.Forms.ColumnHeader();
			this.panelProfilesButtons = new System.Windows.Forms.Panel();
			this.checkBoxAcceptPositionChanges = new System.Windows.Forms.CheckBox();
			this.buttonProfilesUnselectAll = new System.Windows.Forms.Button();
			this.buttonProfilesSelectAll = new System.Windows.Forms.Button();
			this.groupBoxThickness = new System.Windows.Forms.GroupBox();
			this.listViewThicknessChange = new System.Windows.Forms.ListView();
			this.columnHeaderPlateID = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOldThickness = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNewThickness = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPlOldMaterial = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPlNewMaterial = new System.Windows.Forms.ColumnHeader();
			this.panelThicknessChangesButton = new System.Windows.Forms.Panel();
			this.buttonThicknessUnselectAll = new System.Windows.Forms.Button();
			this.buttonThicknessSelectAll = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.groupBoxRestraints = new System.Windows.Forms.GroupBox();
			this.panelRestraintsList = new System.Windows.Forms.Panel();
			this.listViewRestraintsChanges = new System.Windows.Forms.ListView();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.panelRestraintsButtons = new System.Windows.Forms.Panel();
			this.buttonRestraintsUnselectAll = new System.Windows.Forms.Button();
			this.buttonRestraintsSelectAll = new System.Windows.Forms.Button();
			this.groupBoxReleases = new System.Windows.Forms.GroupBox();
			this.panelListReleases = new System.Windows.Forms.Panel();
			this.listViewReleasesChanges = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.panelTopReleases = new System.Windows.Forms.Panel();
			this.buttonReleasesUnselectAll
				= new System.Windows.Forms.Button();
			this.buttonReleasesSelectAll = new System.Windows.Forms.Button();
			this.groupBoxIssues = new System.Windows.Forms.GroupBox();
			this.panelDeleted = new System.Windows.Forms.Panel();
			this.panelDeletedList = new System.Windows.Forms.Panel();
			this.listViewIssues = new System.Windows.Forms.ListView();
			this.columnHeaderCategory = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeleteElement = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeletePosition = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeleteProfile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeleteMaterial = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.splitContainerLoads = new System.Windows.Forms.SplitContainer();
			this.panelMemberLoads = new System.Windows.Forms.Panel();
			this.splitContainerMemberLoads = new System.Windows.Forms.SplitContainer();
			this.panelMemberLoadsAdded = new System.Windows.Forms.Panel();
			this.groupBoxMemberLoadsAdded = new System.Windows.Forms.GroupBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.listViewMLAdded = new System.Windows.Forms.ListView();
			this.cHeaderBeam = new System.Windows.Forms.ColumnHeader();
			this.cHeaderStartDist = new System.Windows.Forms.ColumnHeader();
			this.cHeaderStartVal = new System.Windows.Forms.ColumnHeader();
			this.cHeaderEndDist = new System.Windows.Forms.ColumnHeader();
			this.cHeaderEndVal = new System.Windows.Forms.ColumnHeader();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonAddMemberLoadsSelectAll = new System.Windows.Forms.Button();
			this.buttonAddMemberLoadsUnselectAll = new System.Windows.Forms.Button();
			this.panelMemberLoadsDeleted = new System.Windows.Forms.Panel();
			this.groupBoxMemberLoadsDeleted = new System.Windows.Forms.GroupBox();
			this.listViewMemberLoadsDeleted = new System.Windows.Forms.ListView();
			this.columnHeaderDMemberId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDStartDist = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDStartVal = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDEndDist = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDEndVal = new System.Windows.Forms.ColumnHeader();
			this.buttonDeleteMemberLoadsUnselectAll = new System.Windows.Forms.Button();
			this.buttonDeleteMemberLoadsSelectAll = new System.Windows.Forms.Button();
			this.panelNodalLoads = new System.Windows.Forms.Panel();
			this.splitContainerNodalLoads = new System.Windows.Forms.SplitContainer();
			this.panelNodalLoadsAdded = new System.Windows.Forms.Panel();
			this.groupBoxNodalLoadsAdded = new System.Windows.Forms.GroupBox();
			this.listViewNodalLoadsAdded = new System.Windows.Forms.ListView();
			this.columnHeaderNodeId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderForce = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMoment = new System.Windows.Forms.ColumnHeader();
			this.buttonAddNodalLoadsUnselectAll = new System.Windows.Forms.Button();
			this.buttonAddNodalLoadsSelectAll = new System.Windows.Forms.Button();
			this.panelNodalLoadsDeleted = new System.Windows.Forms.Panel();
			this.groupBoxNodalLoadsDeleted = new System.Windows.Forms.GroupBox();
			this.listViewNodalLoadsDeleted = new System.Windows.Forms.ListView();
			this.columnHeaderDNodeId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDForce = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDMoment = new System.Windows.Forms.ColumnHeader();
			this.buttonDeleteNodalLoadsUnselectAll = new System.Windows.Forms.Button();
			this.buttonDeleteNodalLoadsSelectAll = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.timerSelection = new System.Windows.Forms.Timer(this.components);
			this.timerIssueSelector = new System.Windows.Forms.Timer(this.components);
			this.timerPlateSelector = new System.Windows.Forms.Timer(this.components);
			this.buttonReleaseChangesDetails = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.groupBoxNewMembers.SuspendLayout();
			this.panelNews.SuspendLayout();
			this.panelNewsList.SuspendLayout();
			this.panelNewsButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerCentral)).BeginInit();
			this.splitContainerCentral.Panel1.SuspendLayout();
			this.splitContainerCentral.Panel2.SuspendLayout();
			this.splitContainerCentral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.groupBoxProfileChanges.SuspendLayout();
			this.panelProfiles.SuspendLayout();
			this.panelProfilesList.SuspendLayout();
			this.panelProfilesButtons.SuspendLayout();
			this.groupBoxThickness.SuspendLayout();
			this.panelThicknessChangesButton.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			this.groupBoxRestraints.SuspendLayout();
			this.panelRestraintsList.SuspendLayout();
			this.panelRestraintsButtons.SuspendLayout();
			this.groupBoxReleases.SuspendLayout();
			this.panelListReleases.SuspendLayout();
			this.panelTopReleases.SuspendLayout();
			this.groupBoxIssues.SuspendLayout();
			this.panelDeleted.SuspendLayout();
			this.panelDeletedList.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerLoads)).BeginInit();
			this.splitContainerLoads.Panel1.SuspendLayout();
			this.splitContainerLoads.Panel2.SuspendLayout();
			this.splitContainerLoads.SuspendLayout();
			this.panelMemberLoads.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMemberLoads)).BeginInit();
			this.splitContainerMemberLoads.Panel1.SuspendLayout();
			this.splitContainerMemberLoads.Panel2.SuspendLayout();
			this.splitContainerMemberLoads.SuspendLayout();
			this.panelMemberLoadsAdded.SuspendLayout();
			this.groupBoxMemberLoadsAdded.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelMemberLoadsDeleted.SuspendLayout();
			this.groupBoxMemberLoadsDeleted.SuspendLayout();
			this.panelNodalLoads.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerNodalLoads)).BeginInit();
			this.splitContainerNodalLoads.Panel1.SuspendLayout();
			this.splitContainerNodalLoads.Panel2.SuspendLayout();
			this.splitContainerNodalLoads.SuspendLayout();
			this.panelNodalLoadsAdded.SuspendLayout();
			this.groupBoxNodalLoadsAdded.SuspendLayout();
			this.panelNodalLoadsDeleted.SuspendLayout();
			this.groupBoxNodalLoadsDeleted.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewNewMembers
			// 
			this.listViewNewMembers.CheckBoxes = true;
			this.listViewNewMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderPosition,
            this.columnHeaderProfile,
            this.columnHeaderMaterial,
            this.columnHeaderStartRelease,
            this.columnHeaderEndRelease,
            this.columnHeaderStartRestraint,
            this.columnHeaderEndRestraint});
			this.listViewNewMembers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewNewMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewNewMembers.FullRowSelect = true;
			this.listViewNewMembers.Location = new System.Drawing.Point(0, 0);
			this.listViewNewMembers.Name = "listViewNewMembers";
			this.listViewNewMembers.Size = new System.Drawing.Size(755, 94);
			this.listViewNewMembers.TabIndex = 4;
			this.listViewNewMembers.UseCompatibleStateImageBehavior = false;
			this.listViewNewMembers.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Element";
			this.columnHeaderName.Width = 150;
			// 
			// columnHeaderPosition
			// 
			this.columnHeaderPosition.Text = "Position";
			this.columnHeaderPosition.Width = 216;
			// 
			// columnHeaderProfile
			// 
			this.columnHeaderProfile.Text = "Profile";
			this.columnHeaderProfile.Width = 80;
			// 
			// columnHeaderMaterial
			// 
			this.columnHeaderMaterial.Text = "Material";
			this.columnHeaderMaterial.Width = 80;
			// 
			// columnHeaderStartRelease
			// 
			this.columnHeaderStartRelease.Text = "Start Rel";
			// 
			// columnHeaderEndRelease
			// 
			this.columnHeaderEndRelease.Text = "End Rel";
			// 
			// columnHeaderStartRestraint
			// 
			this.columnHeaderStartRestraint.Text = "Start rest.";
			// 
			// columnHeaderEndRestraint
			// 
			this.columnHeaderEndRestraint.Text = "End rest.";
			this.columnHeaderEndRestraint.Width = 49;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.Location = new System.Drawing.Point(9, 522);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(115, 27);
			this.button1.TabIndex = 0;
			this.button1.Text = "albl_AcceptSelection";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabControl);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(884, 561);
			this.panel1.TabIndex = 2;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Location = new System.Drawing.Point(3, 3);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(881, 513);
			this.tabControl.TabIndex = 6;
			this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControl_Selected);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.splitContainer);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(873, 487);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "albl_MembersTab";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(3, 3);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.groupBoxIssues);
			this.splitContainer.Size = new System.Drawing.Size(867, 481);
			this.splitContainer.SplitterDistance = 350;
			this.splitContainer.TabIndex = 5;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.groupBoxNewMembers);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainerCentral);
			this.splitContainer2.Size = new System.Drawing.Size(867, 350);
			this.splitContainer2.SplitterDistance = 117;
			this.splitContainer2.TabIndex = 3;
			// 
			// groupBoxNewMembers
			// 
			this.groupBoxNewMembers.Controls.Add(this.panelNews);
			this.groupBoxNewMembers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNewMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxNewMembers.Location = new System.Drawing.Point(0, 0);
			this.groupBoxNewMembers.Name = "groupBoxNewMembers";
			this.groupBoxNewMembers.Padding = new System.Windows.Forms.Padding(6);
			this.groupBoxNewMembers.Size = new System.Drawing.Size(867, 117);
			this.groupBoxNewMembers.TabIndex = 2;
			this.groupBoxNewMembers.TabStop = false;
			this.groupBoxNewMembers.Text = "albl_NewMembers";
			// 
			// panelNews
			// 
			this.panelNews.Controls.Add(this.panelNewsList);
			this.panelNews.Controls.Add(this.panelNewsButtons);
			this.panelNews.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNews.Location = new System.Drawing.Point(6, 17);
			this.panelNews.Name = "panelNews";
			this.panelNews.Size = new System.Drawing.Size(855, 94);
			this.panelNews.TabIndex = 1;
			// 
			// panelNewsList
			// 
			this.panelNewsList.Controls.Add(this.listViewNewMembers);
			this.panelNewsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNewsList.Location = new System.Drawing.Point(100, 0);
			this.panelNewsList.Name = "panelNewsList";
			this.panelNewsList.Size = new System.Drawing.Size(755, 94);
			this.panelNewsList.TabIndex = 2;
			// 
			// panelNewsButtons
			// 
			this.panelNewsButtons.Controls.Add(this.buttonNewsUnselectAll);
			this.panelNewsButtons.Controls.Add(this.buttonNewsSelectAll);
			this.panelNewsButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNewsButtons.Location = new System.Drawing.Point(0, 0);
			this.panelNewsButtons.Name = "panelNewsButtons";
			this.panelNewsButtons.Size = new System.Drawing.Size(100, 94);
			this.panelNewsButtons.TabIndex = 1;
			// 
			// buttonNewsUnselectAll
			// 
			this.buttonNewsUnselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNewsUnselectAll.Location = new System.Drawing.Point(0, 25);
			this.buttonNewsUnselectAll.Name = "buttonNewsUnselectAll";
			this.buttonNewsUnselectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonNewsUnselectAll.TabIndex = 3;
			this.buttonNewsUnselectAll.Text = "albl_UnselectAll";
			this.buttonNewsUnselectAll.UseVisualStyleBackColor = true;
			this.buttonNewsUnselectAll.Click += new System.EventHandler(this.ButtonNewsUnselectAll_Click);
			// 
			// buttonNewsSelectAll
			// 
			this.buttonNewsSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNewsSelectAll.Location = new System.Drawing.Point(0, 0);
			this.buttonNewsSelectAll.Name = "buttonNewsSelectAll";
			this.buttonNewsSelectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonNewsSelectAll.TabIndex = 2;
			this.buttonNewsSelectAll.Text = "albl_SelectAll";
			this.buttonNewsSelectAll.UseVisualStyleBackColor = true;
			this.buttonNewsSelectAll.Click += new System.EventHandler(this.ButtonNewsSelectAll_Click);
			// 
			// splitContainerCentral
			// 
			this.splitContainerCentral.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerCentral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerCentral.Location = new System.Drawing.Point(0, 0);
			this.splitContainerCentral.Name = "splitContainerCentral";
			this.splitContainerCentral.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerCentral.Panel1
			// 
			this.splitContainerCentral.Panel1.Controls.Add(this.splitContainer3);
			// 
			// splitContainerCentral.Panel2
			// 
			this.splitContainerCentral.Panel2.Controls.Add(this.splitContainer1);
			this.splitContainerCentral.Size = new System.Drawing.Size(867, 229);
			this.splitContainerCentral.SplitterDistance = 114;
			this.splitContainerCentral.TabIndex = 5;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.groupBoxProfileChanges);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.groupBoxThickness);
			this.splitContainer3.Size = new System.Drawing.Size(867, 114);
			this.splitContainer3.SplitterDistance = 458;
			this.splitContainer3.TabIndex = 4;
			// 
			// groupBoxProfileChanges
			// 
			this.groupBoxProfileChanges.Controls.Add(this.panelProfiles);
			this.groupBoxProfileChanges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxProfileChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxProfileChanges.Location = new System.Drawing.Point(0, 0);
			this.groupBoxProfileChanges.Name = "groupBoxProfileChanges";
			this.groupBoxProfileChanges.Padding = new System.Windows.Forms.Padding(6);
			this.groupBoxProfileChanges.Size = new System.Drawing.Size(458, 114);
			this.groupBoxProfileChanges.TabIndex = 3;
			this.groupBoxProfileChanges.TabStop = false;
			this.groupBoxProfileChanges.Text = "albl_ProfileChanges";
			// 
			// panelProfiles
			// 
			this.panelProfiles.Controls.Add(this.panelProfilesList);
			this.panelProfiles.Controls.Add(this.panelProfilesButtons);
			this.panelProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProfiles.Location = new System.Drawing.Point(6, 17);
			this.panelProfiles.Name = "panelProfiles";
			this.panelProfiles.Size = new System.Drawing.Size(446, 91);
			this.panelProfiles.TabIndex = 1;
			// 
			// panelProfilesList
			// 
			this.panelProfilesList.Controls.Add(this.listViewProfileChanges);
			this.panelProfilesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProfilesList.Location = new System.Drawing.Point(100, 0);
			this.panelProfilesList.Name = "panelProfilesList";
			this.panelProfilesList.Size = new System.Drawing.Size(346, 91);
			this.panelProfilesList.TabIndex = 1;
			// 
			// listViewProfileChanges
			// 
			this.listViewProfileChanges.CheckBoxes = true;
			this.listViewProfileChanges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMemberId,
            this.columnHeaderOldProfile,
            this.columnHeaderNewProfile,
            this.columnHeaderRotationOld,
			this.columnHeaderRotationNew,
            this.columnHeaderOldMaterial,
            this.columnHeaderNewMaterial});
			this.listViewProfileChanges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewProfileChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewProfileChanges.FullRowSelect = true;
			this.listViewProfileChanges.HideSelection = false;
			this.listViewProfileChanges.Location = new System.Drawing.Point(0, 0);
			this.listViewProfileChanges.Name = "listViewProfileChanges";
			this.listViewProfileChanges.Size = new System.Drawing.Size(346, 91);
			this.listViewProfileChanges.TabIndex = 10;
			this.listViewProfileChanges.UseCompatibleStateImageBehavior = false;
			this.listViewProfileChanges.View = System.Windows.Forms.View.Details;
			this.listViewProfileChanges.SelectedIndexChanged += new System.EventHandler(this.ListViewProfileChanges_SelectedIndexChanged);
			// 
			// columnHeaderMemberId
			// 
			this.columnHeaderMemberId.Text = "Model ID";
			this.columnHeaderMemberId.Width = 53;
			// 
			// columnHeaderOldProfile
			// 
			this.columnHeaderOldProfile.Text = "Old profile";
			this.columnHeaderOldProfile.Width = 72;
			// 
			// columnHeaderNewProfile
			// 
			this.columnHeaderNewProfile.Text = "New profile";
			this.columnHeaderNewProfile.Width = 71;
			// 
			// columnHeaderRotationOld
			// 
			this.columnHeaderRotationOld.Text = "Rotation";
			this.columnHeaderRotationOld.Width = 0;
			// 
			// columnHeaderRotationNew
			// 
			this.columnHeaderRotationNew.Text = "Rotation";
			this.columnHeaderRotationNew.Width = 0;
			// 
			// columnHeaderOldMaterial
			// 
			this.columnHeaderOldMaterial.Text = "Old material";
			this.columnHeaderOldMaterial.Width = 69;
			// 
			// columnHeaderNewMaterial
			// 
			this.columnHeaderNewMaterial.Text = "New Material";
			this.columnHeaderNewMaterial.Width = 76;
			// 
			// panelProfilesButtons
			// 
			this.panelProfilesButtons.Controls.Add(this.checkBoxAcceptPositionChanges);
			this.panelProfilesButtons.Controls.Add(this.buttonProfilesUnselectAll);
			this.panelProfilesButtons.Controls.Add(this.buttonProfilesSelectAll);
			this.panelProfilesButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelProfilesButtons.Location = new System.Drawing.Point(0, 0);
			this.panelProfilesButtons.Name = "panelProfilesButtons";
			this.panelProfilesButtons.Size = new System.Drawing.Size(100, 91);
			this.panelProfilesButtons.TabIndex = 0;
			// 
			// checkBoxAcceptPositionChanges
			// 
			this.checkBoxAcceptPositionChanges.AutoSize = true;
			this.checkBoxAcceptPositionChanges.Checked = true;
			this.checkBoxAcceptPositionChanges.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAcceptPositionChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxAcceptPositionChanges.Location = new System.Drawing.Point(0, 50);
			this.checkBoxAcceptPositionChanges.Name = "checkBoxAcceptPositionChanges";
			this.checkBoxAcceptPositionChanges.Size = new System.Drawing.Size(123, 16);
			this.checkBoxAcceptPositionChanges.TabIndex = 10;
			this.checkBoxAcceptPositionChanges.Text = "accept position changes";
			this.checkBoxAcceptPositionChanges.UseVisualStyleBackColor = true;
			this.checkBoxAcceptPositionChanges.Visible = false;
			// 
			// buttonProfilesUnselectAll
			// 
			this.buttonProfilesUnselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonProfilesUnselectAll.Location = new System.Drawing.Point(0, 25);
			this.buttonProfilesUnselectAll.Name = "buttonProfilesUnselectAll";
			this.buttonProfilesUnselectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonProfilesUnselectAll.TabIndex = 9;
			this.buttonProfilesUnselectAll.Text = "albl_UnselectAll";
			this.buttonProfilesUnselectAll.UseVisualStyleBackColor = true;
			this.buttonProfilesUnselectAll.Click += new System.EventHandler(this.ButtonProfilesUnselectAll_Click);
			// 
			// buttonProfilesSelectAll
			// 
			this.buttonProfilesSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonProfilesSelectAll.Location = new System.Drawing.Point(0, 0);
			this.buttonProfilesSelectAll.Name = "buttonProfilesSelectAll";
			this.buttonProfilesSelectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonProfilesSelectAll.TabIndex = 8;
			this.buttonProfilesSelectAll.Text = "albl_SelectAll";
			this.buttonProfilesSelectAll.UseVisualStyleBackColor = true;
			this.buttonProfilesSelectAll.Click += new System.EventHandler(this.ButtonProfilesSelectAll_Click);
			// 
			// groupBoxThickness
			// 
			this.groupBoxThickness.Controls.Add(this.listViewThicknessChange);
			this.groupBoxThickness.Controls.Add(this.panelThicknessChangesButton);
			this.groupBoxThickness.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxThickness.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxThickness.Location = new System.Drawing.Point(0, 0);
			this.groupBoxThickness.Name = "groupBoxThickness";
			this.groupBoxThickness.Size = new System.Drawing.Size(405, 114);
			this.groupBoxThickness.TabIndex = 0;
			this.groupBoxThickness.TabStop = false;
			this.groupBoxThickness.Text = "albl_ThicknessChanges";
			// 
			// listViewThicknessChange
			// 
			this.listViewThicknessChange.CheckBoxes = true;
			this.listViewThicknessChange.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPlateID,
			this.columnHeaderOldThickness,
			this.columnHeaderNewThickness,
			this.columnHeaderPlOldMaterial,
			this.columnHeaderPlNewMaterial});
			this.listViewThicknessChange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewThicknessChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewThicknessChange.FullRowSelect = true;
			this.listViewThicknessChange.HideSelection = false;
			this.listViewThicknessChange.Location = new System.Drawing.Point(103, 14);
			this.listViewThicknessChange.Name = "listViewThicknessChange";
			this.listViewThicknessChange.Size = new System.Drawing.Size(299, 97);
			this.listViewThicknessChange.TabIndex = 1;
			this.listViewThicknessChange.UseCompatibleStateImageBehavior = false;
			this.listViewThicknessChange.View = System.Windows.Forms.View.Details;
			this.listViewThicknessChange.SelectedIndexChanged += new System.EventHandler(this.ListViewThicknessChange_SelectedIndexChanged);
			// 
			// columnHeaderPlateID
			// 
			this.columnHeaderPlateID.Text = "Plate ID";
			this.columnHeaderPlateID.Width = 66;
			// 
			// columnHeaderOldThickness
			// 
			this.columnHeaderOldThickness.Text = "Old thk";
			this.columnHeaderOldThickness.Width = 46;
			// 
			// columnHeaderNewThickness
			// 
			this.columnHeaderNewThickness.Text = "New thk";
			this.columnHeaderNewThickness.Width = 48;
			// 
			// columnHeaderPlOldMaterial
			// 
			this.columnHeaderPlOldMaterial.Text = "Old Material";
			this.columnHeaderPlOldMaterial.Width = 65;
			// 
			// columnHeaderPlNewMaterial
			// 
			this.columnHeaderPlNewMaterial.Text = "New Material";
			this.columnHeaderPlNewMaterial.Width = 69;
			// 
			// panelThicknessChangesButton
			// 
			this.panelThicknessChangesButton.Controls.Add(this.buttonThicknessUnselectAll);
			this.panelThicknessChangesButton.Controls.Add(this.buttonThicknessSelectAll);
			this.panelThicknessChangesButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelThicknessChangesButton.Location = new System.Drawing.Point(3, 14);
			this.panelThicknessChangesButton.Name = "panelThicknessChangesButton";
			this.panelThicknessChangesButton.Size = new System.Drawing.Size(100, 97);
			this.panelThicknessChangesButton.TabIndex = 0;
			// 
			// buttonThicknessUnselectAll
			// 
			this.buttonThicknessUnselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonThicknessUnselectAll.Location = new System.Drawing.Point(0, 25);
			this.buttonThicknessUnselectAll.Name = "buttonThicknessUnselectAll";
			this.buttonThicknessUnselectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonThicknessUnselectAll.TabIndex = 11;
			this.buttonThicknessUnselectAll.Text = "albl_UnselectAll";
			this.buttonThicknessUnselectAll.UseVisualStyleBackColor = true;
			this.buttonThicknessUnselectAll.Click += new System.EventHandler(this.ButtonThicknessUnselectAll_Click);
			// 
			// buttonThicknessSelectAll
			// 
			this.buttonThicknessSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonThicknessSelectAll.Location = new System.Drawing.Point(0, 0);
			this.buttonThicknessSelectAll.Name = "buttonThicknessSelectAll";
			this.buttonThicknessSelectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonThicknessSelectAll.TabIndex = 10;
			this.buttonThicknessSelectAll.Text = "albl_SelectAll";
			this.buttonThicknessSelectAll.UseVisualStyleBackColor = true;
			this.buttonThicknessSelectAll.Click += new System.EventHandler(this.ButtonThicknessSelectAll_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer4);
			// 
			// splitContainer1.Panel2Collapsed
			// 
			this.splitContainer1.Panel2Collapsed = true;
			this.splitContainer1.Size = new System.Drawing.Size(867, 111);
			this.splitContainer1.SplitterDistance = 506;
			this.splitContainer1.TabIndex = 4;
			// 
			// splitContainer4
			// 
			this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer4.Location = new System.Drawing.Point(0, 0);
			this.splitContainer4.Name = "splitContainer4";
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.groupBoxRestraints);
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.groupBoxReleases);
			this.splitContainer4.Size = new System.Drawing.Size(867, 111);
			this.splitContainer4.SplitterDistance = 409;
			this.splitContainer4.TabIndex = 5;
			// 
			// groupBoxRestraints
			// 
			this.groupBoxRestraints.Controls.Add(this.panelRestraintsList);
			this.groupBoxRestraints.Controls.Add(this.panelRestraintsButtons);
			this.groupBoxRestraints.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxRestraints.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxRestraints.Location = new System.Drawing.Point(0, 0);
			this.groupBoxRestraints.Name = "groupBoxRestraints";
			this.groupBoxRestraints.Size = new System.Drawing.Size(409, 111);
			this.groupBoxRestraints.TabIndex = 0;
			this.groupBoxRestraints.TabStop = false;
			this.groupBoxRestraints.Text = "albl_RestraintsChanges";
			// 
			// panelRestraintsList
			// 
			this.panelRestraintsList.Controls.Add(this.listViewRestraintsChanges);
			this.panelRestraintsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRestraintsList.Location = new System.Drawing.Point(103, 14);
			this.panelRestraintsList.Name = "panelRestraintsList";
			this.panelRestraintsList.Size = new System.Drawing.Size(303, 94);
			this.panelRestraintsList.TabIndex = 1;
			// 
			// listViewRestraintsChanges
			// 
			this.listViewRestraintsChanges.CheckBoxes = true;
			this.listViewRestraintsChanges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
			this.listViewRestraintsChanges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewRestraintsChanges.Location = new System.Drawing.Point(0, 0);
			this.listViewRestraintsChanges.Name = "listViewRestraintsChanges";
			this.listViewRestraintsChanges.Size = new System.Drawing.Size(303, 94);
			this.listViewRestraintsChanges.TabIndex = 0;
			this.listViewRestraintsChanges.UseCompatibleStateImageBehavior = false;
			this.listViewRestraintsChanges.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Node ID";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Old value";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "New value";
			// 
			// panelRestraintsButtons
			// 
			this.panelRestraintsButtons.Controls.Add(this.buttonRestraintsUnselectAll);
			this.panelRestraintsButtons.Controls.Add(this.buttonRestraintsSelectAll);
			this.panelRestraintsButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelRestraintsButtons.Location = new System.Drawing.Point(3, 14);
			this.panelRestraintsButtons.Name = "panelRestraintsButtons";
			this.panelRestraintsButtons.Size = new System.Drawing.Size(100, 94);
			this.panelRestraintsButtons.TabIndex = 0;
			// 
			// buttonRestraintsUnselectAll
			// 
			this.buttonRestraintsUnselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRestraintsUnselectAll.Location = new System.Drawing.Point(0, 25);
			this.buttonRestraintsUnselectAll.Name = "buttonRestraintsUnselectAll";
			this.buttonRestraintsUnselectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonRestraintsUnselectAll.TabIndex = 14;
			this.buttonRestraintsUnselectAll.Text = "albl_UnselectAll";
			this.buttonRestraintsUnselectAll.UseVisualStyleBackColor = true;
			this.buttonRestraintsUnselectAll.Click += new System.EventHandler(this.buttonRestraintsUnselectAll_Click);
			// 
			// buttonRestraintsSelectAll
			// 
			this.buttonRestraintsSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRestraintsSelectAll.Location = new System.Drawing.Point(0, 0);
			this.buttonRestraintsSelectAll.Name = "buttonRestraintsSelectAll";
			this.buttonRestraintsSelectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonRestraintsSelectAll.TabIndex = 13;
			this.buttonRestraintsSelectAll.Text = "albl_SelectAll";
			this.buttonRestraintsSelectAll.UseVisualStyleBackColor = true;
			this.buttonRestraintsSelectAll.Click += new System.EventHandler(this.buttonRestraintsSelectAll_Click);
			// 
			// groupBoxReleases
			// 
			this.groupBoxReleases.Controls.Add(this.panelListReleases);
			this.groupBoxReleases.Controls.Add(this.panelTopReleases);
			this.groupBoxReleases.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxReleases.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxReleases.Location = new System.Drawing.Point(0, 0);
			this.groupBoxReleases.Name = "groupBoxReleases";
			this.groupBoxReleases.Size = new System.Drawing.Size(454, 111);
			this.groupBoxReleases.TabIndex = 0;
			this.groupBoxReleases.TabStop = false;
			this.groupBoxReleases.Text = "albl_ReleasesChanges";
			// 
			// panelListReleases
			// 
			this.panelListReleases.Controls.Add(this.listViewReleasesChanges);
			this.panelListReleases.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelListReleases.Location = new System.Drawing.Point(103, 14);
			this.panelListReleases.Name = "panelListReleases";
			this.panelListReleases.Size = new System.Drawing.Size(348, 94);
			this.panelListReleases.TabIndex = 1;
			// 
			// listViewReleasesChanges
			// 
			this.listViewReleasesChanges.CheckBoxes = true;
			this.listViewReleasesChanges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
			this.listViewReleasesChanges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewReleasesChanges.Location = new System.Drawing.Point(0, 0);
			this.listViewReleasesChanges.Name = "listViewReleasesChanges";
			this.listViewReleasesChanges.Size = new System.Drawing.Size(348, 94);
			this.listViewReleasesChanges.TabIndex = 0;
			this.listViewReleasesChanges.UseCompatibleStateImageBehavior = false;
			this.listViewReleasesChanges.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Model ID";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Old start";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "New Start";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Old end";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "New end";
			// 
			// panelTopReleases
			// 
			this.panelTopReleases.Controls.Add(this.buttonReleaseChangesDetails);
			this.panelTopReleases.Controls.Add(this.buttonReleasesUnselectAll);
			this.panelTopReleases.Controls.Add(this.buttonReleasesSelectAll);
			this.panelTopReleases.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTopReleases.Location = new System.Drawing.Point(3, 14);
			this.panelTopReleases.Name = "panelTopReleases";
			this.panelTopReleases.Size = new System.Drawing.Size(100, 94);
			this.panelTopReleases.TabIndex = 0;
			// 
			// buttonReleasesUnselectAll
			// 
			this.buttonReleasesUnselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonReleasesUnselectAll.Location = new System.Drawing.Point(0, 25);
			this.buttonReleasesUnselectAll.Name = "buttonReleasesUnselectAll";
			this.buttonReleasesUnselectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonReleasesUnselectAll.TabIndex = 12;
			this.buttonReleasesUnselectAll.Text = "albl_UnselectAll";
			this.buttonReleasesUnselectAll.UseVisualStyleBackColor = true;
			this.buttonReleasesUnselectAll.Click += new System.EventHandler(this.ButtonReleasesUnselectAll_Click);
			// 
			// buttonReleasesSelectAll
			// 
			this.buttonReleasesSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonReleasesSelectAll.Location = new System.Drawing.Point(0, 0);
			this.buttonReleasesSelectAll.Name = "buttonReleasesSelectAll";
			this.buttonReleasesSelectAll.Size = new System.Drawing.Size(95, 19);
			this.buttonReleasesSelectAll.TabIndex = 11;
			this.buttonReleasesSelectAll.Text = "albl_SelectAll";
			this.buttonReleasesSelectAll.UseVisualStyleBackColor = true;
			this.buttonReleasesSelectAll.Click += new System.EventHandler(this.ButtonReleasesSelectAll_Click);
			// 
			// groupBoxIssues
			// 
			this.groupBoxIssues.Controls.Add(this.panelDeleted);
			this.groupBoxIssues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxIssues.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxIssues.Location = new System.Drawing.Point(0, 0);
			this.groupBoxIssues.Name = "groupBoxIssues";
			this.groupBoxIssues.Size = new System.Drawing.Size(867, 127);
			this.groupBoxIssues.TabIndex = 0;
			this.groupBoxIssues.TabStop = false;
			this.groupBoxIssues.Text = "albl_Issues";
			// 
			// panelDeleted
			// 
			this.panelDeleted.Controls.Add(this.panelDeletedList);
			this.panelDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDeleted.Location = new System.Drawing.Point(3, 14);
			this.panelDeleted.Name = "panelDeleted";
			this.panelDeleted.Size = new System.Drawing.Size(861, 110);
			this.panelDeleted.TabIndex = 0;
			// 
			// panelDeletedList
			// 
			this.panelDeletedList.Controls.Add(this.listViewIssues);
			this.panelDeletedList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDeletedList.Location = new System.Drawing.Point(0, 0);
			this.panelDeletedList.Name = "panelDeletedList";
			this.panelDeletedList.Size = new System.Drawing.Size(861, 110);
			this.panelDeletedList.TabIndex = 1;
			// 
			// listViewIssues
			// 
			this.listViewIssues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCategory,
            this.columnHeaderDeleteElement,
            this.columnHeaderDeletePosition,
            this.columnHeaderDeleteProfile,
            this.columnHeaderDeleteMaterial});
			this.listViewIssues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewIssues.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewIssues.FullRowSelect = true;
			this.listViewIssues.Location = new System.Drawing.Point(0, 0);
			this.listViewIssues.Name = "listViewIssues";
			this.listViewIssues.ShowItemToolTips = true;
			this.listViewIssues.Size = new System.Drawing.Size(861, 110);
			this.listViewIssues.TabIndex = 7;
			this.listViewIssues.UseCompatibleStateImageBehavior = false;
			this.listViewIssues.View = System.Windows.Forms.View.Details;
			this.listViewIssues.SelectedIndexChanged += new System.EventHandler(this.ListViewIssues_SelectedIndexChanged);
			this.listViewIssues.DoubleClick += new System.EventHandler(this.ListViewIssues_DoubleClick);
			// 
			// columnHeaderCategory
			// 
			this.columnHeaderCategory.Text = "Category";
			this.columnHeaderCategory.Width = 90;
			// 
			// columnHeaderDeleteElement
			// 
			this.columnHeaderDeleteElement.Text = "Element";
			this.columnHeaderDeleteElement.Width = 170;
			// 
			// columnHeaderDeletePosition
			// 
			this.columnHeaderDeletePosition.Text = "Position";
			this.columnHeaderDeletePosition.Width = 300;
			// 
			// columnHeaderDeleteProfile
			// 
			this.columnHeaderDeleteProfile.Text = "Profile";
			this.columnHeaderDeleteProfile.Width = 100;
			// 
			// columnHeaderDeleteMaterial
			// 
			this.columnHeaderDeleteMaterial.Text = "Material";
			this.columnHeaderDeleteMaterial.Width = 100;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.splitContainerLoads);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(873, 487);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "albl_LoadsTab";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// splitContainerLoads
			// 
			this.splitContainerLoads.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerLoads.Location = new System.Drawing.Point(3, 3);
			this.splitContainerLoads.Name = "splitContainerLoads";
			this.splitContainerLoads.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerLoads.Panel1
			// 
			this.splitContainerLoads.Panel1.Controls.Add(this.panelMemberLoads);
			// 
			// splitContainerLoads.Panel2
			// 
			this.splitContainerLoads.Panel2.Controls.Add(this.panelNodalLoads);
			this.splitContainerLoads.Size = new System.Drawing.Size(867, 481);
			this.splitContainerLoads.SplitterDistance = 250;
			this.splitContainerLoads.TabIndex = 0;
			// 
			// panelMemberLoads
			// 
			this.panelMemberLoads.Controls.Add(this.splitContainerMemberLoads);
			this.panelMemberLoads.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMemberLoads.Location = new System.Drawing.Point(0, 0);
			this.panelMemberLoads.Name = "panelMemberLoads";
			this.panelMemberLoads.Size = new System.Drawing.Size(867, 250);
			this.panelMemberLoads.TabIndex = 0;
			// 
			// splitContainerMemberLoads
			// 
			this.splitContainerMemberLoads.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMemberLoads.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMemberLoads.Name = "splitContainerMemberLoads";
			// 
			// splitContainerMemberLoads.Panel1
			// 
			this.splitContainerMemberLoads.Panel1.Controls.Add(this.panelMemberLoadsAdded);
			// 
			// splitContainerMemberLoads.Panel2
			// 
			this.splitContainerMemberLoads.Panel2.Controls.Add(this.panelMemberLoadsDeleted);
			this.splitContainerMemberLoads.Size = new System.Drawing.Size(867, 250);
			this.splitContainerMemberLoads.SplitterDistance = 438;
			this.splitContainerMemberLoads.TabIndex = 0;
			// 
			// panelMemberLoadsAdded
			// 
			this.panelMemberLoadsAdded.Controls.Add(this.groupBoxMemberLoadsAdded);
			this.panelMemberLoadsAdded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMemberLoadsAdded.Location = new System.Drawing.Point(0, 0);
			this.panelMemberLoadsAdded.Name = "panelMemberLoadsAdded";
			this.panelMemberLoadsAdded.Size = new System.Drawing.Size(438, 250);
			this.panelMemberLoadsAdded.TabIndex = 0;
			// 
			// groupBoxMemberLoadsAdded
			// 
			this.groupBoxMemberLoadsAdded.Controls.Add(this.panel3);
			this.groupBoxMemberLoadsAdded.Controls.Add(this.panel2);
			this.groupBoxMemberLoadsAdded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxMemberLoadsAdded.Location = new System.Drawing.Point(0, 0);
			this.groupBoxMemberLoadsAdded.Name = "groupBoxMemberLoadsAdded";
			this.groupBoxMemberLoadsAdded.Size = new System.Drawing.Size(438, 250);
			this.groupBoxMemberLoadsAdded.TabIndex = 0;
			this.groupBoxMemberLoadsAdded.TabStop = false;
			this.groupBoxMemberLoadsAdded.Text = "albl_NewMemberLoads";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.listViewMLAdded);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 49);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(432, 198);
			this.panel3.TabIndex = 4;
			// 
			// listViewMLAdded
			// 
			this.listViewMLAdded.CheckBoxes = true;
			this.listViewMLAdded.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cHeaderBeam,
            this.cHeaderStartDist,
            this.cHeaderStartVal,
            this.cHeaderEndDist,
            this.cHeaderEndVal});
			this.listViewMLAdded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewMLAdded.FullRowSelect = true;
			listViewItem42.StateImageIndex = 0;
			this.listViewMLAdded.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem42});
			this.listViewMLAdded.Location = new System.Drawing.Point(0, 0);
			this.listViewMLAdded.Name = "listViewMLAdded";
			this.listViewMLAdded.Size = new System.Drawing.Size(432, 198);
			this.listViewMLAdded.TabIndex = 2;
			this.listViewMLAdded.UseCompatibleStateImageBehavior = false;
			this.listViewMLAdded.View = System.Windows.Forms.View.Details;
			// 
			// cHeaderBeam
			// 
			this.cHeaderBeam.Text = "Member ID";
			// 
			// cHeaderStartDist
			// 
			this.cHeaderStartDist.Text = "Start Distance";
			this.cHeaderStartDist.Width = 70;
			// 
			// cHeaderStartVal
			// 
			this.cHeaderStartVal.Text = "Start Value";
			this.cHeaderStartVal.Width = 70;
			// 
			// cHeaderEndDist
			// 
			this.cHeaderEndDist.Text = "End Distance";
			this.cHeaderEndDist.Width = 70;
			// 
			// cHeaderEndVal
			// 
			this.cHeaderEndVal.Text = "End Value";
			this.cHeaderEndVal.Width = 70;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonAddMemberLoadsSelectAll);
			this.panel2.Controls.Add(this.buttonAddMemberLoadsUnselectAll);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(3, 16);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(432, 33);
			this.panel2.TabIndex = 3;
			// 
			// buttonAddMemberLoadsSelectAll
			// 
			this.buttonAddMemberLoadsSelectAll.Location = new System.Drawing.Point(3, 3);
			this.buttonAddMemberLoadsSelectAll.Name = "buttonAddMemberLoadsSelectAll";
			this.buttonAddMemberLoadsSelectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonAddMemberLoadsSelectAll.TabIndex = 0;
			this.buttonAddMemberLoadsSelectAll.Text = "albl_SelectAll";
			this.buttonAddMemberLoadsSelectAll.UseVisualStyleBackColor = true;
			this.buttonAddMemberLoadsSelectAll.Click += new System.EventHandler(this.ButtonAddMemberLoadsSelectAll_Click);
			// 
			// buttonAddMemberLoadsUnselectAll
			// 
			this.buttonAddMemberLoadsUnselectAll.Location = new System.Drawing.Point(104, 3);
			this.buttonAddMemberLoadsUnselectAll.Name = "buttonAddMemberLoadsUnselectAll";
			this.buttonAddMemberLoadsUnselectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonAddMemberLoadsUnselectAll.TabIndex = 1;
			this.buttonAddMemberLoadsUnselectAll.Text = "albl_UnselectAll";
			this.buttonAddMemberLoadsUnselectAll.UseVisualStyleBackColor = true;
			this.buttonAddMemberLoadsUnselectAll.Click += new System.EventHandler(this.ButtonAddMemberLoadsUnselectAll_Click);
			// 
			// panelMemberLoadsDeleted
			// 
			this.panelMemberLoadsDeleted.Controls.Add(this.groupBoxMemberLoadsDeleted);
			this.panelMemberLoadsDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMemberLoadsDeleted.Location = new System.Drawing.Point(0, 0);
			this.panelMemberLoadsDeleted.Name = "panelMemberLoadsDeleted";
			this.panelMemberLoadsDeleted.Size = new System.Drawing.Size(425, 250);
			this.panelMemberLoadsDeleted.TabIndex = 0;
			// 
			// groupBoxMemberLoadsDeleted
			// 
			this.groupBoxMemberLoadsDeleted.Controls.Add(this.listViewMemberLoadsDeleted);
			this.groupBoxMemberLoadsDeleted.Controls.Add(this.buttonDeleteMemberLoadsUnselectAll);
			this.groupBoxMemberLoadsDeleted.Controls.Add(this.buttonDeleteMemberLoadsSelectAll);
			this.groupBoxMemberLoadsDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxMemberLoadsDeleted.Location = new System.Drawing.Point(0, 0);
			this.groupBoxMemberLoadsDeleted.Name = "groupBoxMemberLoadsDeleted";
			this.groupBoxMemberLoadsDeleted.Size = new System.Drawing.Size(425, 250);
			this.groupBoxMemberLoadsDeleted.TabIndex = 0;
			this.groupBoxMemberLoadsDeleted.TabStop = false;
			this.groupBoxMemberLoadsDeleted.Text = "albl_DeletedMemberLoads";
			// 
			// listViewMemberLoadsDeleted
			// 
			this.listViewMemberLoadsDeleted.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
																						| System.Windows.Forms.AnchorStyles.Left) 
																						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewMemberLoadsDeleted.CheckBoxes = true;
			this.listViewMemberLoadsDeleted.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDMemberId,
            this.columnHeaderDStartDist,
            this.columnHeaderDStartVal,
            this.columnHeaderDEndDist,
            this.columnHeaderDEndVal});
			this.listViewMemberLoadsDeleted.FullRowSelect = true;
			this.listViewMemberLoadsDeleted.Location = new System.Drawing.Point(6, 48);
			this.listViewMemberLoadsDeleted.Name = "listViewMemberLoadsDeleted";
			this.listViewMemberLoadsDeleted.Size = new System.Drawing.Size(416, 196);
			this.listViewMemberLoadsDeleted.TabIndex = 2;
			this.listViewMemberLoadsDeleted.UseCompatibleStateImageBehavior = false;
			this.listViewMemberLoadsDeleted.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderDMemberId
			// 
			this.columnHeaderDMemberId.Text = "Member ID";
			this.columnHeaderDMemberId.Width = 70;
			// 
			// columnHeaderDStartDist
			// 
			this.columnHeaderDStartDist.Text = "Start Distance";
			this.columnHeaderDStartDist.Width = 70;
			// 
			// columnHeaderDStartVal
			// 
			this.columnHeaderDStartVal.Text = "Start Value";
			this.columnHeaderDStartVal.Width = 70;
			// 
			// columnHeaderDEndDist
			// 
			this.columnHeaderDEndDist.Text = "End Distance";
			this.columnHeaderDEndDist.Width = 70;
			// 
			// columnHeaderDEndVal
			// 
			this.columnHeaderDEndVal.Text = "End Value";
			this.columnHeaderDEndVal.Width = 70;
			// 
			// buttonDeleteMemberLoadsUnselectAll
			// 
			this.buttonDeleteMemberLoadsUnselectAll.Location = new System.Drawing.Point(107, 19);
			this.buttonDeleteMemberLoadsUnselectAll.Name = "buttonDeleteMemberLoadsUnselectAll";
			this.buttonDeleteMemberLoadsUnselectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonDeleteMemberLoadsUnselectAll.TabIndex = 1;
			this.buttonDeleteMemberLoadsUnselectAll.Text = "albl_UnselectAll";
			this.buttonDeleteMemberLoadsUnselectAll.UseVisualStyleBackColor = true;
			this.buttonDeleteMemberLoadsUnselectAll.Click += new System.EventHandler(this.ButtonDeleteMemberLoadsUnselectAll_Click);
			// 
			// buttonDeleteMemberLoadsSelectAll
			// 
			this.buttonDeleteMemberLoadsSelectAll.Location = new System.Drawing.Point(6, 19);
			this.buttonDeleteMemberLoadsSelectAll.Name = "buttonDeleteMemberLoadsSelectAll";
			this.buttonDeleteMemberLoadsSelectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonDeleteMemberLoadsSelectAll.TabIndex = 0;
			this.buttonDeleteMemberLoadsSelectAll.Text = "albl_SelectAll";
			this.buttonDeleteMemberLoadsSelectAll.UseVisualStyleBackColor = true;
			this.buttonDeleteMemberLoadsSelectAll.Click += new System.EventHandler(this.ButtonDeleteMemberLoadsSelectAll_Click);
			// 
			// panelNodalLoads
			// 
			this.panelNodalLoads.Controls.Add(this.splitContainerNodalLoads);
			this.panelNodalLoads.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNodalLoads.Location = new System.Drawing.Point(0, 0);
			this.panelNodalLoads.Name = "panelNodalLoads";
			this.panelNodalLoads.Size = new System.Drawing.Size(867, 227);
			this.panelNodalLoads.TabIndex = 0;
			// 
			// splitContainerNodalLoads
			// 
			this.splitContainerNodalLoads.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerNodalLoads.Location = new System.Drawing.Point(0, 0);
			this.splitContainerNodalLoads.Name = "splitContainerNodalLoads";
			// 
			// splitContainerNodalLoads.Panel1
			// 
			this.splitContainerNodalLoads.Panel1.Controls.Add(this.panelNodalLoadsAdded);
			// 
			// splitContainerNodalLoads.Panel2
			// 
			this.splitContainerNodalLoads.Panel2.Controls.Add(this.panelNodalLoadsDeleted);
			this.splitContainerNodalLoads.Size = new System.Drawing.Size(867, 227);
			this.splitContainerNodalLoads.SplitterDistance = 438;
			this.splitContainerNodalLoads.TabIndex = 0;
			// 
			// panelNodalLoadsAdded
			// 
			this.panelNodalLoadsAdded.Controls.Add(this.groupBoxNodalLoadsAdded);
			this.panelNodalLoadsAdded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNodalLoadsAdded.Location = new System.Drawing.Point(0, 0);
			this.panelNodalLoadsAdded.Name = "panelNodalLoadsAdded";
			this.panelNodalLoadsAdded.Size = new System.Drawing.Size(438, 227);
			this.panelNodalLoadsAdded.TabIndex = 0;
			// 
			// groupBoxNodalLoadsAdded
			// 
			this.groupBoxNodalLoadsAdded.Controls.Add(this.listViewNodalLoadsAdded);
			this.groupBoxNodalLoadsAdded.Controls.Add(this.buttonAddNodalLoadsUnselectAll);
			this.groupBoxNodalLoadsAdded.Controls.Add(this.buttonAddNodalLoadsSelectAll);
			this.groupBoxNodalLoadsAdded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNodalLoadsAdded.Location = new System.Drawing.Point(0, 0);
			this.groupBoxNodalLoadsAdded.Name = "groupBoxNodalLoadsAdded";
			this.groupBoxNodalLoadsAdded.Size = new System.Drawing.Size(438, 227);
			this.groupBoxNodalLoadsAdded.TabIndex = 0;
			this.groupBoxNodalLoadsAdded.TabStop = false;
			this.groupBoxNodalLoadsAdded.Text = "albl_NewNodalLoads";
			// 
			// listViewNodalLoadsAdded
			// 
			this.listViewNodalLoadsAdded.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																						| System.Windows.Forms.AnchorStyles.Left)
																						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewNodalLoadsAdded.CheckBoxes = true;
			this.listViewNodalLoadsAdded.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNodeId,
            this.columnHeaderForce,
            this.columnHeaderMoment});
			this.listViewNodalLoadsAdded.FullRowSelect = true;
			this.listViewNodalLoadsAdded.Location = new System.Drawing.Point(6, 44);
			this.listViewNodalLoadsAdded.Name = "listViewNodalLoadsAdded";
			this.listViewNodalLoadsAdded.Size = new System.Drawing.Size(429, 180);
			this.listViewNodalLoadsAdded.TabIndex = 2;
			this.listViewNodalLoadsAdded.UseCompatibleStateImageBehavior = false;
			this.listViewNodalLoadsAdded.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderNodeId
			// 
			this.columnHeaderNodeId.Text = "Node ID";
			this.columnHeaderNodeId.Width = 70;
			// 
			// columnHeaderForce
			// 
			this.columnHeaderForce.Text = "Force";
			this.columnHeaderForce.Width = 100;
			// 
			// columnHeaderMoment
			// 
			this.columnHeaderMoment.Text = "Moment";
			this.columnHeaderMoment.Width = 100;
			// 
			// buttonAddNodalLoadsUnselectAll
			// 
			this.buttonAddNodalLoadsUnselectAll.Location = new System.Drawing.Point(107, 19);
			this.buttonAddNodalLoadsUnselectAll.Name = "buttonAddNodalLoadsUnselectAll";
			this.buttonAddNodalLoadsUnselectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonAddNodalLoadsUnselectAll.TabIndex = 1;
			this.buttonAddNodalLoadsUnselectAll.Text = "albl_UnselectAll";
			this.buttonAddNodalLoadsUnselectAll.UseVisualStyleBackColor = true;
			this.buttonAddNodalLoadsUnselectAll.Click += new System.EventHandler(this.ButtonAddNodalLoadsUnselectAll_Click);
			// 
			// buttonAddNodalLoadsSelectAll
			// 
			this.buttonAddNodalLoadsSelectAll.Location = new System.Drawing.Point(6, 19);
			this.buttonAddNodalLoadsSelectAll.Name = "buttonAddNodalLoadsSelectAll";
			this.buttonAddNodalLoadsSelectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonAddNodalLoadsSelectAll.TabIndex = 0;
			this.buttonAddNodalLoadsSelectAll.Text = "albl_SelectAll";
			this.buttonAddNodalLoadsSelectAll.UseVisualStyleBackColor = true;
			this.buttonAddNodalLoadsSelectAll.Click += new System.EventHandler(this.ButtonAddNodalLoadsSelectAll_Click);
			// 
			// panelNodalLoadsDeleted
			// 
			this.panelNodalLoadsDeleted.Controls.Add(this.groupBoxNodalLoadsDeleted);
			this.panelNodalLoadsDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNodalLoadsDeleted.Location = new System.Drawing.Point(0, 0);
			this.panelNodalLoadsDeleted.Name = "panelNodalLoadsDeleted";
			this.panelNodalLoadsDeleted.Size = new System.Drawing.Size(425, 227);
			this.panelNodalLoadsDeleted.TabIndex = 0;
			// 
			// groupBoxNodalLoadsDeleted
			// 
			this.groupBoxNodalLoadsDeleted.Controls.Add(this.listViewNodalLoadsDeleted);
			this.groupBoxNodalLoadsDeleted.Controls.Add(this.buttonDeleteNodalLoadsUnselectAll);
			this.groupBoxNodalLoadsDeleted.Controls.Add(this.buttonDeleteNodalLoadsSelectAll);
			this.groupBoxNodalLoadsDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNodalLoadsDeleted.Location = new System.Drawing.Point(0, 0);
			this.groupBoxNodalLoadsDeleted.Name = "groupBoxNodalLoadsDeleted";
			this.groupBoxNodalLoadsDeleted.Size = new System.Drawing.Size(425, 227);
			this.groupBoxNodalLoadsDeleted.TabIndex = 0;
			this.groupBoxNodalLoadsDeleted.TabStop = false;
			this.groupBoxNodalLoadsDeleted.Text = "albl_DeletedNodalLoads";
			// 
			// listViewNodalLoadsDeleted
			// 
			this.listViewNodalLoadsDeleted.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
															| System.Windows.Forms.AnchorStyles.Left)
															| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewNodalLoadsDeleted.CheckBoxes = true;
			this.listViewNodalLoadsDeleted.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDNodeId,
            this.columnHeaderDForce,
            this.columnHeaderDMoment});
			this.listViewNodalLoadsDeleted.FullRowSelect = true;
			this.listViewNodalLoadsDeleted.Location = new System.Drawing.Point(6, 44);
			this.listViewNodalLoadsDeleted.Name = "listViewNodalLoadsDeleted";
			this.listViewNodalLoadsDeleted.Size = new System.Drawing.Size(416, 180);
			this.listViewNodalLoadsDeleted.TabIndex = 2;
			this.listViewNodalLoadsDeleted.UseCompatibleStateImageBehavior = false;
			this.listViewNodalLoadsDeleted.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderDNodeId
			// 
			this.columnHeaderDNodeId.Text = "Node ID";
			this.columnHeaderDNodeId.Width = 70;
			// 
			// columnHeaderDForce
			// 
			this.columnHeaderDForce.Text = "Force";
			this.columnHeaderDForce.Width = 100;
			// 
			// columnHeaderDMoment
			// 
			this.columnHeaderDMoment.Text = "Moment";
			this.columnHeaderDMoment.Width = 100;
			// 
			// buttonDeleteNodalLoadsUnselectAll
			// 
			this.buttonDeleteNodalLoadsUnselectAll.Location = new System.Drawing.Point(107, 15);
			this.buttonDeleteNodalLoadsUnselectAll.Name = "buttonDeleteNodalLoadsUnselectAll";
			this.buttonDeleteNodalLoadsUnselectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonDeleteNodalLoadsUnselectAll.TabIndex = 1;
			this.buttonDeleteNodalLoadsUnselectAll.Text = "albl_UnselectAll";
			this.buttonDeleteNodalLoadsUnselectAll.UseVisualStyleBackColor = true;
			this.buttonDeleteNodalLoadsUnselectAll.Click += new System.EventHandler(this.ButtonDeleteNodalLoadsUnselectAll_Click);
			// 
			// buttonDeleteNodalLoadsSelectAll
			// 
			this.buttonDeleteNodalLoadsSelectAll.Location = new System.Drawing.Point(6, 15);
			this.buttonDeleteNodalLoadsSelectAll.Name = "buttonDeleteNodalLoadsSelectAll";
			this.buttonDeleteNodalLoadsSelectAll.Size = new System.Drawing.Size(95, 23);
			this.buttonDeleteNodalLoadsSelectAll.TabIndex = 0;
			this.buttonDeleteNodalLoadsSelectAll.Text = "albl_SelectAll";
			this.buttonDeleteNodalLoadsSelectAll.UseVisualStyleBackColor = true;
			this.buttonDeleteNodalLoadsSelectAll.Click += new System.EventHandler(this.ButtonDeleteNodalLoadsSelectAll_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(762, 522);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(113, 27);
			this.button2.TabIndex = 1;
			this.button2.Text = "albl_Cancel";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// timerSelection
			// 
			this.timerSelection.Enabled = true;
			this.timerSelection.Interval = 300;
			this.timerSelection.Tick += new System.EventHandler(this.TimerSelection_Tick);
			// 
			// timerIssueSelector
			// 
			this.timerIssueSelector.Enabled = true;
			this.timerIssueSelector.Interval = 300;
			this.timerIssueSelector.Tick += new System.EventHandler(this.TimerIssueSelector_Tick);
			// 
			// timerPlateSelector
			// 
			this.timerPlateSelector.Enabled = true;
			this.timerPlateSelector.Interval = 300;
			this.timerPlateSelector.Tick += new System.EventHandler(this.TimerPlateSelector_Tick);
			// 
			// buttonReleaseChangesDetails
			// 
			this.buttonReleaseChangesDetails.Location = new System.Drawing.Point(13, 59);
			this.buttonReleaseChangesDetails.Name = "buttonReleaseChangesDetails";
			this.buttonReleaseChangesDetails.Size = new System.Drawing.Size(75, 23);
			this.buttonReleaseChangesDetails.TabIndex = 13;
			this.buttonReleaseChangesDetails.Text = "albl_SeeDetails";
			this.buttonReleaseChangesDetails.UseVisualStyleBackColor = true;
			this.buttonReleaseChangesDetails.Click += new System.EventHandler(this.ButtonReleaseChangesDetails_Click);
			// 
			// AggregatedResultForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 561);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(900, 400);
			this.Name = "AggregatedResultForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "albl_AcquisitionTitle";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResultForm_FormClosing);
			this.panel1.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.groupBoxNewMembers.ResumeLayout(false);
			this.panelNews.ResumeLayout(false);
			this.panelNewsList.ResumeLayout(false);
			this.panelNewsButtons.ResumeLayout(false);
			this.splitContainerCentral.Panel1.ResumeLayout(false);
			this.splitContainerCentral.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerCentral)).EndInit();
			this.splitContainerCentral.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.groupBoxProfileChanges.ResumeLayout(false);
			this.panelProfiles.ResumeLayout(false);
			this.panelProfilesList.ResumeLayout(false);
			this.panelProfilesButtons.ResumeLayout(false);
			this.panelProfilesButtons.PerformLayout();
			this.groupBoxThickness.ResumeLayout(false);
			this.panelThicknessChangesButton.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			this.groupBoxRestraints.ResumeLayout(false);
			this.panelRestraintsList.ResumeLayout(false);
			this.panelRestraintsButtons.ResumeLayout(false);
			this.groupBoxReleases.ResumeLayout(false);
			this.panelListReleases.ResumeLayout(false);
			this.panelTopReleases.ResumeLayout(false);
			this.groupBoxIssues.ResumeLayout(false);
			this.panelDeleted.ResumeLayout(false);
			this.panelDeletedList.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.splitContainerLoads.Panel1.ResumeLayout(false);
			this.splitContainerLoads.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerLoads)).EndInit();
			this.splitContainerLoads.ResumeLayout(false);
			this.panelMemberLoads.ResumeLayout(false);
			this.splitContainerMemberLoads.Panel1.ResumeLayout(false);
			this.splitContainerMemberLoads.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMemberLoads)).EndInit();
			this.splitContainerMemberLoads.ResumeLayout(false);
			this.panelMemberLoadsAdded.ResumeLayout(false);
			this.groupBoxMemberLoadsAdded.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelMemberLoadsDeleted.ResumeLayout(false);
			this.groupBoxMemberLoadsDeleted.ResumeLayout(false);
			this.panelNodalLoads.ResumeLayout(false);
			this.splitContainerNodalLoads.Panel1.ResumeLayout(false);
			this.splitContainerNodalLoads.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerNodalLoads)).EndInit();
			this.splitContainerNodalLoads.ResumeLayout(false);
			this.panelNodalLoadsAdded.ResumeLayout(false);
			this.groupBoxNodalLoadsAdded.ResumeLayout(false);
			this.panelNodalLoadsDeleted.ResumeLayout(false);
			this.groupBoxNodalLoadsDeleted.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	
}
}
