/*
 * Collects the pieces of an analysis model (nodes, elements, model parts, materials, sections,
 * loads, releases and more) into separate in-memory collections. Callers fill them through the Add
 * methods and read them back through enumerators and lookups. Most Add methods skip an item that
 * List.Contains already finds. Materials and sections instead replace the match, frame releases
 * overwrite by member id, and nodes, constraints and concentrated loads are appended with no
 * check. Most lookups scan their list in insertion order and return the first match or null. SetUM
 * must run before any unit getter, because those read the stored Unit directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    /// <summary>
    /// AnalysisDesignModel contains List of visualization element,
    /// members and nodes and analysis model related information
    /// like units, material, sections...
    /// </summary>
    public class AnalysisDesignModel
    {

               
        /// <summary>
        /// Nodes are appended without a duplicate check, so one node can appear twice; the ID,
        /// model ID and position lookups then return the earliest entry.
        /// </summary>
        private List<Node> nodes = new List<Node>();
        private List<Element> elements = new List<Element>();
        private List<ModelPart> modelParts = new List<ModelPart>();
        private List<Material> materials = new List<Material>();
        private List<Section> sections = new List<Section>();
        private List<Constraint> constraints = new List<Constraint>();
        /// <summary>
        /// Keyed by FrameRls.MemberId, which keeps at most one release set per member; a later add
        /// for the same member replaces the earlier one.
        /// </summary>
        private Dictionary<int, FrameRls> frameReleases = new Dictionary<int, FrameRls>();
        private List<RigidLink> rigidLinks = new List<RigidLink>();
        private List<MemberLoad> memberLoads = new List<MemberLoad>();
        private List<NodalLoad> nodalLoads = new List<NodalLoad>();
        private List<ConLoad> conLoads = new List<ConLoad>();
        private List<LoadGroup> loadGroups = new List<LoadGroup>();
        private List<Thickness> thicknesses = new List<Thickness>();


        /// <summary>
        /// Only the name is stored here, so every collection starts empty and the unit stays null
        /// until SetUM is called.
        /// </summary>
        public AnalysisDesignModel(string analysisApplicationName)
        {
          
            this.AnalysisApplicationName = analysisApplicationName;
        }

        public string AnalysisApplicationName { get; set; }

        /// <summary>
        /// Null until SetUM runs; GetForceUM, GetLengthUM and GetTempUM dereference it and throw
        /// NullReferenceException before then.
        /// </summary>
        private Unit unit;
        public void SetUM(Unit unit)
        {
            this.unit = unit;
        }

        public int GetForceUM()
        {
            return this.unit.ForceUnit;
        }

        public int GetLengthUM()
        {
            return this.unit.LengthUnit;
        }

        public string GetTempUM()
        {
            return this.unit.TempUnit;
        }


        public void AddNode(Node node)
        {
            this.nodes.Add(node);
        }

        /// <summary>
        /// Contains relies on Equals, and Element and Member declare no override, so re-adding the
        /// same instance is ignored while a separate but identical-looking object is still added.
        /// </summary>
        public void AddElement(Element element)
        {
            if (!this.elements.Contains(element))
            {
                this.elements.Add(element);
            }
        }

        /// <summary>
        /// ModelPart declares no Equals override, so only a repeat of the same instance is skipped.
        /// </summary>
        public void AddModelPart(ModelPart modelPart)
        {
            if (!this.modelParts.Contains(modelPart))
            {
                this.modelParts.Add(modelPart);
            }
        }

        /// <summary>
        /// Remove drops the first equal entry and Add appends the argument, so a repeat add swaps
        /// in the given object and moves it to the end, changing the order GetMaterialsEnumerator
        /// yields.
        /// </summary>
        public void AddMaterial(Material material)
        {
            if (!this.materials.Contains(material))
            {
                this.materials.Add(material);
            }
            else
            {
                this.materials.Remove(material);
                this.materials.Add(material);
            }
        }

        /// <summary>
        /// Same replace-and-move-to-end behaviour as AddMaterial, applied to sections.
        /// </summary>
        public void AddSection(Section section)
        {
            if (!this.sections.Contains(section))
            {
                this.sections.Add(section);
            }
            else
            {
                this.sections.Remove(section);
                this.sections.Add(section);
            }
        }

        /// <summary>
        /// Appended without a duplicate check, unlike most Add methods here.
        /// </summary>
        public void AddConstraint(Constraint constraint)
        {
            constraints.Add(constraint);
        }

        /// <summary>
        /// Insert-or-overwrite: adding releases for member 7 twice leaves only the second object
        /// under key 7.
        /// </summary>
        public void AddFrameRelease(FrameRls frameRls)
        {
            if (this.frameReleases.ContainsKey(frameRls.MemberId))
            {
                this.frameReleases[frameRls.MemberId] = frameRls;
            }
            else
            {
                this.frameReleases.Add(frameRls.MemberId, frameRls);
            }
        }

        public void AddRigidLink(RigidLink rigidLink)
        {
            if (!this.rigidLinks.Contains(rigidLink))
            {
                this.rigidLinks.Add(rigidLink);
            }
        }

        public void AddMemberLoad(MemberLoad memberLoad)
        {
            if (!this.memberLoads.Contains(memberLoad))
            {
                this.memberLoads.Add(memberLoad);
            }
        }

        public void AddNodeLoad(NodalLoad nodeLoad)
        {

            if (!this.nodalLoads.Contains(nodeLoad))
            {
                this.nodalLoads.Add(nodeLoad);
            }
        }

        /// <summary>
        /// Appended without a duplicate check.
        /// </summary>
        public void AddConLoad(ConLoad conLoad)
        {
            this.conLoads.Add(conLoad);
        }

        public void AddLoadGroup(LoadGroup loadGroup)
        {
            if (!this.loadGroups.Contains(loadGroup))
            {
                this.loadGroups.Add(loadGroup);
            }
        }

        public void AddThickness(Thickness thickness)
        {
            if (!this.thicknesses.Contains(thickness))
            {
                this.thicknesses.Add(thickness);
            }
        }

        /// <summary>
        /// Enumerators run over the live lists, so adding to a collection while one of its
        /// enumerators is in use makes the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator<Node> GetNodesEnumerator()
        {
            return nodes.GetEnumerator();
        }

        public IEnumerator<Material> GetMaterialsEnumerator()
        {
            return materials.GetEnumerator();
        }

        public IEnumerator<Element> GetElementsEnumerator()
        {
            return elements.GetEnumerator();
        }

        public IEnumerator<ModelPart> GetModelPartsEnumerator()
        {
            return modelParts.GetEnumerator();
        }

        public IEnumerator<Section> GetSectionsEnumerator()
        {
            return sections.GetEnumerator();
        }

        public IEnumerator<Constraint> GetConstraintsEnumerator()
        {
            return this.constraints.GetEnumerator();
        }

        /// <summary>
        /// Yields the dictionary values, one release set per member id.
        /// </summary>
        public IEnumerator<FrameRls> GetFrameReleasesEnumerator()
        {
            return this.frameReleases.Values.GetEnumerator();

        }
        /// <summary>
        /// Returns null when no release set was added for the member, so callers must handle null.
        /// </summary>
        public FrameRls GetFrameReleasesForMember(int memberID)
        {
            if (this.frameReleases.ContainsKey(memberID))
            {
                return this.frameReleases[memberID];
            }
            else
            {
                return null;
            }

        }

        public IEnumerator<RigidLink> GetRigidLinksEnumerator()
        {
            return this.rigidLinks.GetEnumerator();
        }

        public IEnumerator<ConLoad> GetConLoadsEnumerator()
        {
            return this.conLoads.GetEnumerator();
        }

        public IEnumerator<MemberLoad> GetMemberLoadsEnumerator()
        {
            return this.memberLoads.GetEnumerator();
        }


        public IEnumerator<LoadGroup> GetLoadGroupEnumerator()
        {
            return this.loadGroups.GetEnumerator();
        }

        public IEnumerator<NodalLoad> GetNodalLoadsEnumerator()
        {
            return this.nodalLoads.GetEnumerator();
        }

        public IEnumerator<Thickness> GetThicknessEnumerator()
        {
            return this.thicknesses.GetEnumerator();
        }

        /// <summary>
        /// Linear scan comparing Node.ID; returns the first match or null, and the cost grows with
        /// the node count.
        /// </summary>
        public Node GetNodeById(int id)
        {
            Node node = null;
            foreach (Node actualNode in this.nodes)
            {
                if (actualNode.ID == id)
                {
                    node = actualNode;
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// Same scan, but compares ModelID instead of ID.
        /// </summary>
        public Node GetNodeByModelId(int id)
        {
            Node node = null;
            foreach (Node actualNode in this.nodes)
            {
                if (actualNode.ModelID == id)
                {
                    node = actualNode;
                    break;
                }
            }
            return node;
        }

        public Material GetMaterialById(int id)
        {
            Material material = null;
            foreach (Material actualMaterial in this.materials)
            {
                if (actualMaterial.ID == id)
                {
                    material = actualMaterial;
                    break;
                }
            }
            return material;
        }

        public Element GetElementById(int id)
        {
            Element element = null;
            foreach (Element actualElement in this.elements)
            {
                if (actualElement.ID == id)
                {
                    element = actualElement;
                    break;
                }
            }
            return element;
        }

        /// <summary>
        /// Unlike the other ById lookups, this one compares ModelID, not an ID property.
        /// </summary>
        public ModelPart GetModelPartById(int id)
        {
            ModelPart modelPart = null;

            foreach (ModelPart actualModelPart in this.modelParts)
            {
                if (actualModelPart.ModelID == id)
                {
                    modelPart = actualModelPart;
                    break;
                }
            }
            return modelPart;
        }

        public Section GetSectionById(int id)
        {
            Section section = null;
            foreach (Section actualSection in this.sections)
            {
                if (actualSection.ID == id)
                {
                    section = actualSection;
                    break;
                }
            }
            return section;
        }

        public MemberLoad GetMemberLoadById(int id)
        {
            MemberLoad memberLoad = null;
            foreach (MemberLoad actualMemberLoad in this.memberLoads)
            {
                if (actualMemberLoad.ID == id)
                {
                    memberLoad = actualMemberLoad;
                    break;
                }
            }
            return memberLoad;
        }

        public NodalLoad GetNodalLoadById(int id)
        {
            NodalLoad nodeLoad = null;
            foreach (NodalLoad actualNodeLoad in this.nodalLoads)
            {
                if (actualNodeLoad.ID == id)
                {
                    nodeLoad = actualNodeLoad;
                    break;
                }
            }
            return nodeLoad;
        }

        public Thickness GetThicknessById(int id)
        {
            Thickness thickness = null;
            foreach (Thickness actualThickness in this.thicknesses)
            {
                if (actualThickness.ID == id)
                {
                    thickness = actualThickness;
                    break;
                }
            }
            return thickness;
        }

        public LoadGroup GetLoadGroupById(int id)
        {
            LoadGroup loadGroup = null;
            foreach (LoadGroup actualLoadGroup in this.loadGroups)
            {
                if (actualLoadGroup.ID == id)
                {
                    loadGroup = actualLoadGroup;
                    break;
                }
            }
            return loadGroup;
        }

        /// <summary>
        /// Considers only Member elements and ignores direction, so asking for (A, B) also finds a
        /// member stored from B to A. Nodes are compared by ID, so node1, node2 and each scanned
        /// member's nodes must be non-null.
        /// </summary>
        public Member GetElementByNodes(Node node1, Node node2)
        {
            Member myElement = null;
            foreach (Element element in this.elements)
            {
                Member actualElement = element as Member;
                if (actualElement != null &&
                    (actualElement.StartNode.ID == node1.ID &&
                    actualElement.EndNode.ID == node2.ID ||
                    (actualElement.StartNode.ID == node2.ID &&
                    actualElement.EndNode.ID == node1.ID)))
                {
                    myElement = actualElement;
                    break;
                }
            }
            return myElement;
        }


        /// <summary>
        /// Matches on Name alone, so a group with the same name but a different ID counts as
        /// similar; returns null when none matches.
        /// </summary>
        public LoadGroup GetSimilarLoadGroup(LoadGroup loadGroup)
        {
            foreach (LoadGroup actLoadGroup in this.loadGroups)
            {
                if (loadGroup.Name == actLoadGroup.Name)
                {
                    return actLoadGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects every member load whose BeamId equals memberId; returns an empty list, never
        /// null, when none match.
        /// </summary>
        public List<MemberLoad> GetMemberLoadByMember(int memberId)
        {
            List<MemberLoad> result = new List<MemberLoad>();

            foreach (MemberLoad memberLoad in memberLoads)
            {
                if (memberLoad.BeamId == memberId)
                {
                    result.Add(memberLoad);
                }
            }

            return result;
        }

        /// <summary>
        /// Collects every nodal load whose NodeId equals nodeId; returns an empty list when none
        /// match.
        /// </summary>
        public List<NodalLoad> GetNodalLoadByNode(int nodeId)
        {
            List<NodalLoad> result = new List<NodalLoad>();

            foreach (NodalLoad nodalLoad in this.nodalLoads)
            {
                if (nodalLoad.NodeId == nodeId)
                {
                    result.Add(nodalLoad);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks each Member's StartSection and EndSection IDs and skips other element kinds;
        /// every member scanned needs both sections set. Returns true at the first hit.
        /// </summary>
        public bool IsSectionUsedByMember(Section section)
        {
            foreach (Element element in elements)
            {
                Member member = element as Member;
                if (member != null)
                {
                    if (section.ID == member.StartSection.ID || section.ID == member.EndSection.ID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first node within 0.00001 of the point, in the same units as the node
        /// coordinates. For example, a query at (1000.000005, 0, 0) finds a node at (1000, 0, 0),
        /// since the distance of 0.000005 is below the tolerance.
        /// </summary>
        public Node GetNodeByPosition(double x, double y, double z)
        {
            Point point = new Point(x, y, z);

            foreach (Node actNode in this.nodes)
            {
                Point nodePoint = new Point(actNode.X, actNode.Y, actNode.Z);
                if (Tekla.Structures.Geometry3d.Distance.PointToPoint(point, nodePoint) < 0.00001)
                {
                    return actNode;
                }
            }

            return null;

        }

    }
}
