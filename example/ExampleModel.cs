/*
 * Builds a small test model through the Tekla API. Fill opens the model folder and inserts the
 * analysis model. It then adds six nodes with AddNode, two columns and a beam with AddBar, a slab
 * with AddArea, a LIVE load group with one line load and one point load, and a node link. Nodes
 * must be inserted before AddBar and AddArea take them. Each load must be inserted before its
 * decomposed analysis load reads its Identifier. AddBar and AddArea each insert a physical part
 * first, then an AnalysisPart that points at it through that part's Identifier. All analysis
 * objects carry the one AnalysisModelName, "Frame".
 */
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Example
{
    /// <summary>
    /// Plays Tekla Structures' part: opens a model folder in the stand-in and fills it with a small frame
    /// (two columns, a beam and a slab) and its analysis model, as Tekla's analysis model would hold them.
    /// </summary>
    public static class ExampleModel
    {
        public const string AnalysisModelName = "Frame";

        public static void Fill(string modelFolder, bool useModelMerge = false)
        {
            // The model name is the last segment of the folder's full path, so a relative folder
            // "models/Frame" opens a model named "Frame".
            Model.Open(modelFolder, Path.GetFileName(Path.GetFullPath(modelFolder)));
            // The folder "Analysis/Frame" under the model folder is created before the analysis
            // model of that name is inserted.
            Directory.CreateDirectory(Path.Combine(modelFolder, "Analysis", AnalysisModelName));
            new AnalysisModel { AnalysisModelName = AnalysisModelName, UseModelMerge = useModelMerge }.Insert();

            // Nodes 1 and 2 stand on the ground at x 0 and 6000 and are fully supported. Nodes 3
            // and 4 are the column tops at z 4000. Nodes 5 and 6 close a 6000 by 5000 rectangle at
            // that height.
            AnalysisNode n1 = AddNode(1, 0, 0, 0, true), n2 = AddNode(2, 6000, 0, 0, true);
            AnalysisNode n3 = AddNode(3, 0, 0, 4000, false), n4 = AddNode(4, 6000, 0, 4000, false);
            AnalysisNode n5 = AddNode(5, 6000, 5000, 4000, false), n6 = AddNode(6, 0, 5000, 4000, false);

            // Each of these calls passes two nodes, so each gives one analysis member with the
            // label passed. The beam's member is kept because the line load attaches to its ID.
            AddBar(1, "HEA300", n1, n3);
            AddBar(2, "HEA300", n2, n4);
            AnalysisMember beam = AddBar(3, "IPE300", n3, n4);
            // The corners go round the rectangle in order 3, 4, 5, 6.
            AddArea(1, AnalysisPart.AnalysisTypeEnum.SLAB, n3, n4, n5, n6);

            // The model load group is inserted first, because both loads name it as their Group.
            LoadGroup liveLoads = new LoadGroup { GroupName = "LIVE", GroupType = LoadGroup.LoadGroupType.LOAD_TYPE_LIVE };
            liveLoads.Insert();
            AnalysisLoadGroup analysisLoads = new AnalysisLoadGroup { AnalysisModelName = AnalysisModelName, Name = "LIVE" };
            analysisLoads.Insert();
            // Uniform line load along the beam, -10 in z at both ends. Its decomposed twin links
            // line.Identifier, which Insert sets, with analysisLoads.ID and the beam member. That
            // is why it comes after both inserts.
            LoadLine line = new LoadLine { Group = liveLoads, Position1 = n3.Position, Position2 = n4.Position, P1 = new Vector(0, 0, -10), P2 = new Vector(0, 0, -10) };
            line.Insert();
            new AnalysisDecomposedMemberLoad
            {
                AnalysisModelName = AnalysisModelName, ModelLoadID = line.Identifier, ModelLoadGroupID = analysisLoads.ID, ObjectAttachedToID = beam.ID,
                AnalysisLoadType = AnalysisDecomposedMemberLoad.AnalysisLoadTypeEnum.UNIFORM_FORCE_Z, StartValue = -10, EndValue = -10
            }.Insert();
            // Point load of -5000 in z at node 4, the top of the second column, with its
            // decomposed load on n4.
            LoadPoint point = new LoadPoint { Group = liveLoads, Position = n4.Position, P = new Vector(0, 0, -5000) };
            point.Insert();
            new AnalysisDecomposedNodeLoad
            {
                AnalysisModelName = AnalysisModelName, ModelLoadID = point.Identifier, ModelLoadGroupID = analysisLoads.ID, ObjectAttachedToID = n4.ID,
                F = new Vector(0, 0, -5000)
            }.Insert();

            // Links the slab's far corners 5 and 6, which no bar reaches.
            new AnalysisNodeLink { AnalysisModelName = AnalysisModelName, StartNode = n5, EndNode = n6 }.Insert();
        }

        /// <summary>
        /// Sets all six support components to SUPPORTED when fixedSupport is true, and to
        /// NO_CONNECTION otherwise; for example, node 1 at the origin is held in every direction.
        /// </summary>
        public static AnalysisNode AddNode(int label, double x, double y, double z, bool fixedSupport)
        {
            AnalysisNode node = new AnalysisNode { AnalysisModelName = AnalysisModelName, Label = new AnalysisLabel(label), Position = new Point(x, y, z) };
            for (int i = 0; i < 6; i++)
                node.Support.Support[i] = fixedSupport ? AnalysisSupport.SupportEnum.SUPPORTED : AnalysisSupport.SupportEnum.NO_CONNECTION;
            node.Insert();
            return node;
        }

        /// <summary>
        /// Builds a new material object on each call, always with ID 1. The concrete in AddArea
        /// uses ID 2.
        /// </summary>
        private static AnalysisMaterial Steel()
        {
            return new AnalysisMaterial { ID = new Identifier(1), Name = "S355", MaterialType = AnalysisMaterial.MaterialTypeEnum.STEEL,
                Density = 7850, PoissonsRatio = 0.3, ThermalDilatation = 1.2e-5, ModulusOfElasticity = 2.1e11 };
        }

        /// <summary>A beam from the first node to the last, one analysis member (labelled from label on) between each two nodes.</summary>
        public static AnalysisMember AddBar(int label, string profile, params AnalysisNode[] nodes)
        {
            // The physical beam runs straight from the first node to the last; any nodes in
            // between only split it into analysis members. At least two nodes are needed: with one
            // node, Members stays empty and Members[0] throws.
            Beam part = new Beam { StartPoint = nodes[0].Position, EndPoint = nodes[nodes.Length - 1].Position };
            part.Profile.ProfileString = profile;
            part.Material.MaterialString = "S355";
            part.Insert();

            // Section data depends only on the prefix. A name starting with "HEA" gets the HEA300
            // values and cross-section ID 1; any other name gets the IPE300 values and ID 2.
            bool hea = profile.StartsWith("HEA");
            AnalysisCrossSection section = new AnalysisCrossSection
            {
                ID = new Identifier(hea ? 1 : 2), Name = profile, A = hea ? 11250 : 5381, Iy = hea ? 1.826e8 : 8.356e7, Iz = hea ? 6.31e7 : 6.04e6,
                It = hea ? 8.5e5 : 2.01e5
            };
            section.AnalysisSubSections.Add(new AnalysisSubSection
            {
                Type = AnalysisSubSection.AnalysisSubSectionTypeEnum.IPE, H = hea ? 290 : 300, B = hea ? 300 : 150, TW = hea ? 8.5 : 7.1, TF = hea ? 14 : 10.7
            });
            AnalysisBar bar = new AnalysisBar { ProfileStart = section, AnalysisType = AnalysisPart.AnalysisTypeEnum.FRAME };
            // The first node only opens the bar. Each later node i closes a member labelled label
            // + i - 1: AddBar(5, p, a, b, c) gives member 5 from a to b and member 6 from b to c.
            for (int i = 0; i < nodes.Length; i++)
            {
                bar.Positions.Add(new AnalysisPosition(nodes[i]));
                if (i == 0) continue;
                AnalysisMember member = new AnalysisMember { AnalysisModelName = AnalysisModelName, Label = new AnalysisLabel(label + i - 1), FatherObjectID = part.Identifier, Material = Steel() };
                member.Insert();
                bar.Members.Add(member);
            }
            AnalysisPart analysisPart = new AnalysisPart { AnalysisModelName = AnalysisModelName, PartID = part.Identifier, Profile = section, Material = Steel() };
            analysisPart.AnalysisBars.Add(bar);
            // Only non-HEA profiles get connectivity component 4 set to FREE at both ends; HEA
            // columns keep the default conditions.
            if (!hea)
            {
                // the beam is pinned to the columns
                analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[4] = AnalysisConnectivity.ConnectivityEnum.FREE;
                analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[4] = AnalysisConnectivity.ConnectivityEnum.FREE;
            }
            analysisPart.Insert();
            // This is the member from the first node to the second.
            return (AnalysisMember)bar.Members[0];
        }

        public static void AddArea(int label, AnalysisPart.AnalysisTypeEnum type, params AnalysisNode[] corners)
        {
            ContourPlate slab = new ContourPlate();
            // Corners must run in order round the outline, because they become both the plate's
            // contour and the area's positions.
            foreach (AnalysisNode corner in corners) slab.AddContourPoint(new ContourPoint(corner.Position, new Chamfer()));
            // The profile "200" matches Thickness = 200 on the analysis area below.
            slab.Profile.ProfileString = "200";
            slab.Material.MaterialString = "C30/37";
            slab.Insert();

            AnalysisArea area = new AnalysisArea { Label = new AnalysisLabel(label), FatherObjectID = slab.Identifier, AnalysisType = type, Thickness = 200 };
            foreach (AnalysisNode corner in corners) area.Area.Positions.Add(new AnalysisPosition(corner));
            AnalysisPart analysisPart = new AnalysisPart
            {
                AnalysisModelName = AnalysisModelName, PartID = slab.Identifier,
                Material = new AnalysisMaterial { ID = new Identifier(2), Name = "C30/37", MaterialType = AnalysisMaterial.MaterialTypeEnum.CONCRETE,
                    Density = 2500, PoissonsRatio = 0.2, ThermalDilatation = 1e-5, ModulusOfElasticity = 3.3e10 }
            };
            analysisPart.AnalysisAreas.Add(area);
            analysisPart.Insert();
        }
    }
}
