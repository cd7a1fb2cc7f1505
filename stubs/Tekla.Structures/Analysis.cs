// Stand-in for Tekla Structures (the host CAD program): the analysis model that the plug-in calls.
// Written from the plug-in's calls. Plain holders that the host side (the example, a test) fills:
// Insert() puts an object into the analysis model named by AnalysisModelName and gives it an ID.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class Analysis
    {
        /// <summary>
        /// This always returns true because there is no host to reach, whereas in Tekla Structures
        /// it reports whether a running host can be reached.
        /// </summary>
        public bool GetConnectionStatus() { return true; }
        public AnalysisObjectSelector GetAnalysisObjectSelector() { return new AnalysisObjectSelector(); }
    }

    public class AnalysisLabel
    {
        public int Number;
        public AnalysisLabel() { }
        public AnalysisLabel(int number) { Number = number; }
        public override string ToString() { return Number.ToString(); }
    }

    public abstract class AnalysisObject
    {
        public enum AnalysisObjectEnum
        {
            ANALYSIS_NODE, ANALYSIS_PART, ANALYSIS_LOAD_GROUP, ANALYSIS_NODE_LOAD_DECOMPOSED, ANALYSIS_BAR_LOAD_DECOMPOSED,
            ANALYSIS_AREA_LOAD_DECOMPOSED, ANALYSIS_SELFWEIGHT_LOAD_DECOMPOSED, ANALYSIS_TEMPERATURE_LOAD_DECOMPOSED,
            ANALYSIS_MEMBER_LOAD_DECOMPOSED, ANALYSIS_LOAD_COMBINATION, ANALYSIS_NODE_LINK, EXPERIMENTALMODEL,
            DECOMPOSED_NODALLOAD = ANALYSIS_NODE_LOAD_DECOMPOSED, DECOMPOSED_BARLOAD = ANALYSIS_BAR_LOAD_DECOMPOSED,
            DECOMPOSED_AREALOAD = ANALYSIS_AREA_LOAD_DECOMPOSED, DECOMPOSED_SELFWEIGHT_LOAD = ANALYSIS_SELFWEIGHT_LOAD_DECOMPOSED,
            DECOMPOSED_TEMPERATURE_LOAD = ANALYSIS_TEMPERATURE_LOAD_DECOMPOSED, DECOMPOSED_MEMBERLOAD = ANALYSIS_MEMBER_LOAD_DECOMPOSED,
            LOADCOMBINATION = ANALYSIS_LOAD_COMBINATION
        }

        public Identifier ID { get; set; } = new Identifier();
        public string AnalysisModelName { get; set; } = string.Empty;

        internal virtual AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_NODE; } }

        public virtual bool Insert()
        {
            AnalysisModel model = AnalysisModel.Find(AnalysisModelName);
            if (model == null) return false;
            ID = new Identifier(++AnalysisModel.lastId);
            model.Objects.Add(this);
            return true;
        }

        public virtual bool Select()
        {
            AnalysisObject stored = Stored();
            if (stored == null || stored.GetType() != GetType()) return false;
            // This copies every readable and writable property by reference from the stored
            // object, so the caller and the store then share the same nested objects, whereas
            // Tekla Structures reads fresh values from the running model.
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
                if (property.CanWrite && property.CanRead && property.GetIndexParameters().Length == 0)
                    property.SetValue(this, property.GetValue(stored));
            return true;
        }

        public virtual bool Modify()
        {
            AnalysisModel model = AnalysisModel.Find(AnalysisModelName);
            AnalysisObject stored = Stored();
            if (stored == null) return false;
            model.Objects[model.Objects.IndexOf(stored)] = this;
            return true;
        }

        private AnalysisObject Stored()
        {
            AnalysisModel model = AnalysisModel.Find(AnalysisModelName);
            return model == null ? null : model.Objects.Find(o => o.ID.ID == ID.ID);
        }
    }

    public class AnalysisModel
    {
        public enum AxisLocationEnum { CENTER, NEUTRAL_AXIS, REFERENCE_AXIS }

        private static readonly Dictionary<string, AnalysisModel> models = new Dictionary<string, AnalysisModel>();
        internal static int lastId;
        internal List<AnalysisObject> Objects = new List<AnalysisObject>();

        public string AnalysisModelName { get; set; } = string.Empty;
        public AxisLocationEnum MemberAxislocation { get; set; }
        public bool UseModelMerge { get; set; }

        public ArrayList AnalysisNodes { get { return new ArrayList(Objects.FindAll(o => o is AnalysisNode)); } }
        public AnalysisObjectEnumerator AnalysisParts { get { return new AnalysisObjectEnumerator(Objects.FindAll(o => o is AnalysisPart)); } }

        internal static AnalysisModel Find(string name)
        {
            AnalysisModel model;
            return name != null && models.TryGetValue(name, out model) ? model : null;
        }

        internal static void Clear() { models.Clear(); lastId = 0; AnalysisResult.Results.Clear(); }

        /// <summary>The host side creates the analysis model.</summary>
        public bool Insert()
        {
            models[AnalysisModelName] = this;
            return true;
        }

        public bool Select()
        {
            AnalysisModel stored = Find(AnalysisModelName);
            if (stored == null) return false;
            MemberAxislocation = stored.MemberAxislocation;
            UseModelMerge = stored.UseModelMerge;
            Objects = stored.Objects;
            return true;
        }
    }

    public class AnalysisObjectEnumerator : IEnumerator, IEnumerable
    {
        private readonly List<AnalysisObject> objects;
        private int index = -1;

        internal AnalysisObjectEnumerator(List<AnalysisObject> objects) { this.objects = objects; }

        public object Current { get { return objects[index]; } }
        public bool MoveNext() { return ++index < objects.Count; }
        public void Reset() { index = -1; }
        public int GetSize() { return objects.Count; }
        public IEnumerator GetEnumerator() { return objects.GetEnumerator(); }
    }

    public class AnalysisObjectSelector
    {
        public AnalysisObjectEnumerator GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum type, string analysisModelName)
        {
            AnalysisModel model = AnalysisModel.Find(analysisModelName);
            return new AnalysisObjectEnumerator(model == null ? new List<AnalysisObject>() : model.Objects.FindAll(o => o.Kind == type));
        }
    }

    public class AnalysisSupport
    {
        public enum SupportEnum { NO_CONNECTION, SUPPORTED_UNSPECIFIED, SUPPORTED, SPRING }

        public SupportEnum[] Support = new SupportEnum[6];
        public double[] Spring = new double[6];
    }

    public class AnalysisNode : AnalysisObject
    {
        public AnalysisLabel Label { get; set; } = new AnalysisLabel();
        public Point Position { get; set; } = new Point();
        public AnalysisSupport Support { get; set; } = new AnalysisSupport();

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_NODE; } }
    }

    public class AnalysisPosition
    {
        public AnalysisNode Node { get; set; }
        public Point Position { get; set; }

        public AnalysisPosition() { }
        public AnalysisPosition(AnalysisNode node) { Node = node; Position = node.Position; }
    }

    public class AnalysisConnectivity
    {
        /// <summary>The plug-in reads FIXED as not released and resets releases to CONNECTED: the same value.</summary>
        public enum ConnectivityEnum { FIXED, CONNECTED = FIXED, RIGID, HINGED, FREE, SPRING, PARTIAL_FIXITY }

        public ConnectivityEnum[] Connectivity = new ConnectivityEnum[6];
        public double[] Spring = new double[6];
    }

    public class AnalysisPartBarEndCondition
    {
        public AnalysisConnectivity Connectivity { get; set; } = new AnalysisConnectivity();
    }

    public class AnalysisPartBarAttributes
    {
        public AnalysisPartBarEndCondition BarStartCondition { get; set; } = new AnalysisPartBarEndCondition();
        public AnalysisPartBarEndCondition BarEndCondition { get; set; } = new AnalysisPartBarEndCondition();
    }

    public class AnalysisPartAnalysisProperties
    {
        public enum AnalysisClassEnum { STEEL_BEAM, STEEL_COLUMN, CONCRETE_BEAM, CONCRETE_COLUMN, CONCRETE_SLAB, CONCRETE_WALL, ELASTIC, OTHER }

        public AnalysisClassEnum AnalysisClass { get; set; }
    }

    public class AnalysisMaterial
    {
        public enum MaterialTypeEnum { STEEL, CONCRETE, WOOD, MISC }

        public Identifier ID { get; set; } = new Identifier();
        public string Name { get; set; } = string.Empty;
        public MaterialTypeEnum MaterialType { get; set; }
        public double Density { get; set; }
        public double PoissonsRatio { get; set; }
        public double ThermalDilatation { get; set; }
        public double ModulusOfElasticity { get; set; }
    }

    public class AnalysisSubSection
    {
        public enum AnalysisSubSectionTypeEnum
        {
            GENERIC, IPE, ANGLE, T, T_FLIPPED, TC, LC, ZeD, C, TUB, SQUARE_TUB, CIRCULAR_TUB,
            DOUBLE_LEG_ANGLE_OUT, DOUBLE_LEG_ANGLE_IN, DOUBLE_TC_OUT, DOUBLE_TC_IN
        }

        public AnalysisSubSectionTypeEnum Type { get; set; }
        public double H { get; set; }
        public double B { get; set; }
        public double TW { get; set; }
        public double TF { get; set; }
        public double B1 { get; set; }
        public double B2 { get; set; }
        public double B3 { get; set; }
        public double B4 { get; set; }
        public double T1 { get; set; }
        public double T2 { get; set; }
        public double T3 { get; set; }
        public double T4 { get; set; }
    }

    public class AnalysisCrossSection
    {
        public Identifier ID { get; set; } = new Identifier();
        public string Name { get; set; } = string.Empty;
        public ArrayList AnalysisSubSections { get; set; } = new ArrayList();
        public double A { get; set; }
        public double Avy { get; set; }
        public double Avz { get; set; }
        public double G { get; set; }
        public double It { get; set; }
        public double Iw { get; set; }
        public double Iy { get; set; }
        public double Iyy { get; set; }
        public double Iz { get; set; }
        public double Izz { get; set; }
        public double Wplyy { get; set; }
        public double Wplzz { get; set; }
        public double Wyy { get; set; }
        public double Wzz { get; set; }
    }

    public class AnalysisMember : AnalysisObject
    {
        public AnalysisLabel Label { get; set; } = new AnalysisLabel();
        public Identifier FatherObjectID { get; set; } = new Identifier();
        public AnalysisMaterial Material { get; set; } = new AnalysisMaterial();
        public AnalysisMemberEnd Start { get; set; } = new AnalysisMemberEnd();
        public AnalysisMemberEnd End { get; set; } = new AnalysisMemberEnd();
    }

    public class AnalysisMemberEnd
    {
        public AnalysisCrossSection Profile { get; set; } = new AnalysisCrossSection();
    }

    public class AnalysisBar
    {
        public Identifier ID { get; set; } = new Identifier();
        public enum CardinalPointEnum
        {
            MIDDLE_CENTER, TOP_CENTER, TOP_LEFT, TOP_RIGHT, MIDDLE_LEFT, MIDDLE_RIGHT, BOTTOM_CENTER, BOTTOM_LEFT, BOTTOM_RIGHT
        }

        public List<AnalysisPosition> Positions { get; set; } = new List<AnalysisPosition>();
        public ArrayList Members { get; set; } = new ArrayList();
        public AnalysisCrossSection ProfileStart { get; set; } = new AnalysisCrossSection();
        public AnalysisPart.AnalysisTypeEnum AnalysisType { get; set; }
        public CardinalPointEnum CardinalPoint { get; set; }
    }

    public class AnalysisAreaPolygon
    {
        public ArrayList Positions { get; set; } = new ArrayList();
    }

    public class AnalysisRigidDiaphragm
    {
        public Identifier MasterNodeID { get; set; } = new Identifier();
        public List<Identifier> SlaveNodeIDs { get; set; } = new List<Identifier>();
    }

    public class AnalysisArea
    {
        public AnalysisLabel Label { get; set; } = new AnalysisLabel();
        public Identifier FatherObjectID { get; set; } = new Identifier();
        public AnalysisPart.AnalysisTypeEnum AnalysisType { get; set; }
        public double Thickness { get; set; }
        public AnalysisAreaPolygon Area { get; set; } = new AnalysisAreaPolygon();
        public ArrayList AreaHoles { get; set; } = new ArrayList();
        public AnalysisRigidDiaphragm RigidDiaphragm { get; set; }
    }

    public class AnalysisPart : AnalysisObject
    {
        /// <summary>
        /// The plug-in writes LINEAR_BAR bars as beams and reads beams back as FRAME: the same value.
        /// A plate read back from a file keeps the first value, and the plug-in takes such plates as SLAB.
        /// </summary>
        public enum AnalysisTypeEnum { SLAB, FRAME, LINEAR_BAR = FRAME, TRUSS, RigidBeam, WALL, LINE_PLATE_LINE }

        public Identifier PartID { get; set; } = new Identifier();
        public AnalysisCrossSection Profile { get; set; } = new AnalysisCrossSection();
        public AnalysisMaterial Material { get; set; } = new AnalysisMaterial();
        public Vector UpDirection { get; set; } = new Vector(0, 0, 1);
        public ArrayList AnalysisBars { get; set; } = new ArrayList();
        public ArrayList AnalysisAreas { get; set; } = new ArrayList();
        public AnalysisPartBarAttributes AnalysisPartBarAttributes { get; set; } = new AnalysisPartBarAttributes();
        public AnalysisPartAnalysisProperties AnalysisPartAnalysisProperties { get; set; } = new AnalysisPartAnalysisProperties();

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_PART; } }

        public ArrayList GetAnalysisBars() { return AnalysisBars; }

        /// <summary>The part's bars get their IDs as well.</summary>
        public override bool Insert()
        {
            if (!base.Insert()) return false;
            foreach (AnalysisBar bar in AnalysisBars)
                if (!bar.ID.IsValid()) bar.ID = new Identifier(++AnalysisModel.lastId);
            return true;
        }

        /// <summary>Finds the analysis part of the physical part PartID.</summary>
        public override bool Select()
        {
            if (ID.ID == 0)
            {
                AnalysisModel model = AnalysisModel.Find(AnalysisModelName);
                AnalysisObject stored = model == null ? null : model.Objects.Find(o => o is AnalysisPart && ((AnalysisPart)o).PartID.ID == PartID.ID);
                if (stored == null) return false;
                ID = stored.ID;
            }
            return base.Select();
        }
    }

    public class AnalysisNodeLink : AnalysisObject
    {
        public AnalysisNode StartNode { get; set; }
        public AnalysisNode EndNode { get; set; }

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_NODE_LINK; } }
    }

    public class AnalysisLoadGroup : AnalysisObject
    {
        public string Name { get; set; } = string.Empty;

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_LOAD_GROUP; } }
    }

    public class AnalysisLoadCombination : AnalysisObject
    {
        public string Name { get; set; } = string.Empty;

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_LOAD_COMBINATION; } }
    }

    public abstract class AnalysisDecomposedLoad : AnalysisObject
    {
        public enum LoadCoordinateEnum { GLOBAL, LOCAL }

        public Identifier ModelLoadID { get; set; } = new Identifier();
        public Identifier ModelLoadGroupID { get; set; } = new Identifier();
        public Identifier ObjectAttachedToID { get; set; } = new Identifier();
        public LoadCoordinateEnum CSCode { get; set; }
    }

    public class AnalysisDecomposedNodeLoad : AnalysisDecomposedLoad
    {
        public Vector F { get; set; } = new Vector();
        public Vector M { get; set; } = new Vector();

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_NODE_LOAD_DECOMPOSED; } }
    }

    public class AnalysisDecomposedMemberLoad : AnalysisDecomposedLoad
    {
        public enum AnalysisLoadTypeEnum
        {
            NONE, UNIFORM_FORCE_X, UNIFORM_FORCE_Y, UNIFORM_FORCE_Z, LINEAR_FORCE_X, LINEAR_FORCE_Y, LINEAR_FORCE_Z,
            POINT_FORCE_X, POINT_FORCE_Y, POINT_FORCE_Z
        }

        public AnalysisLoadTypeEnum AnalysisLoadType { get; set; }
        public double StartDistance { get; set; }
        public double EndDistance { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }

        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_MEMBER_LOAD_DECOMPOSED; } }
    }

    public class AnalysisDecomposedBarLoad : AnalysisDecomposedLoad
    {
        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_BAR_LOAD_DECOMPOSED; } }
    }

    public class AnalysisDecomposedAreaLoad : AnalysisDecomposedLoad
    {
        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_AREA_LOAD_DECOMPOSED; } }
    }

    public class AnalysisDecomposedSelfweightLoad : AnalysisDecomposedLoad
    {
        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_SELFWEIGHT_LOAD_DECOMPOSED; } }
    }

    public class AnalysisDecomposedTemperatureLoad : AnalysisDecomposedLoad
    {
        internal override AnalysisObjectEnum Kind { get { return AnalysisObjectEnum.ANALYSIS_TEMPERATURE_LOAD_DECOMPOSED; } }
    }

    /// <summary>A result of the analysis program as the host holds it; the host side adds them to Results.</summary>
    public class AnalysisResult
    {
        public enum ObjectTypeEnum { NODE, MEMBER }
        public enum ResultPositionEnum { BEGINNING_POINT, END_POINT, COORDINATES }
        public enum ValueTypeEnum { AXIAL_FORCE, SHEAR_FORCE_Y, SHEAR_FORCE_Z, BENDING_MOMENT_XX, BENDING_MOMENT_YY, BENDING_MOMENT_ZZ }

        public static readonly List<AnalysisResult> Results = new List<AnalysisResult>();

        public ObjectTypeEnum ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int LoadCase { get; set; }
        public ResultPositionEnum Position { get; set; }
        public double PositionCoordX { get; set; }
        public double PositionCoordY { get; set; }
        public double PositionCoordZ { get; set; }
        public double PositionTolerance { get; set; }
        public ValueTypeEnum ValueType { get; set; }
        public double Value { get; set; }

        /// <summary>The value of the held result that matches this query, or NaN.</summary>
        public double QueryAnalysisResult()
        {
            AnalysisResult found = Results.Find(r => r.ObjectType == ObjectType && r.ObjectId == ObjectId && r.LoadCase == LoadCase
                && r.Position == Position && r.ValueType == ValueType
                && Math.Abs(r.PositionCoordX - PositionCoordX) <= PositionTolerance
                && Math.Abs(r.PositionCoordY - PositionCoordY) <= PositionTolerance
                && Math.Abs(r.PositionCoordZ - PositionCoordZ) <= PositionTolerance);
            return found != null ? found.Value : double.NaN;
        }
    }
}
