// Stand-in for Tekla Structures (the host CAD program): the physical model that the plug-in calls.
// Written from the plug-in's calls. One in-memory store is seen by every new Model(); the host side
// (the example, a test) opens a model folder and inserts the parts.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ModelInfo
    {
        public string ModelName { get; set; } = string.Empty;
        public string ModelPath { get; set; } = string.Empty;
    }

    public class Model
    {
        internal static readonly Dictionary<int, ModelObject> Objects = new Dictionary<int, ModelObject>();
        internal static readonly ModelInfo Info = new ModelInfo();
        internal static int lastId;
        private static readonly WorkPlaneHandler workPlaneHandler = new WorkPlaneHandler();

        /// <summary>The host side opens a model folder: the store is emptied.</summary>
        public static void Open(string modelPath, string modelName)
        {
            Objects.Clear();
            lastId = 0;
            Info.ModelPath = modelPath;
            Info.ModelName = modelName;
            Tekla.Structures.Analysis.AnalysisModel.Clear();
            UI.ModelObjectSelector.Selected.Clear();
        }

        public ModelInfo GetInfo() { return Info; }
        /// <summary>
        /// This always returns true and sends nothing anywhere, because Insert, Modify and Delete
        /// already change the shared store directly, whereas in Tekla Structures this commits the
        /// pending changes to the open model.
        /// </summary>
        public bool CommitChanges() { return true; }
        public WorkPlaneHandler GetWorkPlaneHandler() { return workPlaneHandler; }
        public ModelObjectSelector GetModelObjectSelector() { return new ModelObjectSelector(); }

        public ModelObject SelectModelObject(Identifier id)
        {
            ModelObject modelObject;
            return id != null && Objects.TryGetValue(id.ID, out modelObject) ? modelObject : null;
        }

        public string GetGUIDByIdentifier(Identifier id)
        {
            ModelObject modelObject = SelectModelObject(id);
            return modelObject != null ? modelObject.Identifier.GUID.ToString() : string.Empty;
        }
    }

    public abstract class ModelObject
    {
        public enum ModelObjectEnum { UNKNOWN, BEAM, CONTOURPLATE, LOAD_GROUP, LOAD_LINE, LOAD_POINT }

        private readonly Dictionary<string, object> userProperties = new Dictionary<string, object>();

        public Identifier Identifier { get; set; } = new Identifier();

        /// <summary>Report properties that the host computes (profile sizes and the like), filled by the host side.</summary>
        public Dictionary<string, object> ReportProperties { get; } = new Dictionary<string, object>();

        internal abstract ModelObjectEnum Kind { get; }

        public virtual bool Insert()
        {
            Identifier = new Identifier(++Model.lastId) { GUID = Guid.NewGuid() };
            Model.Objects[Identifier.ID] = this;
            return true;
        }

        public virtual bool Modify()
        {
            if (!Model.Objects.ContainsKey(Identifier.ID)) return false;
            Model.Objects[Identifier.ID] = this;
            return true;
        }

        public virtual bool Delete() { return Model.Objects.Remove(Identifier.ID); }

        /// <summary>Reads the stored object with this identifier into this one.</summary>
        public virtual bool Select()
        {
            ModelObject stored;
            if (!Model.Objects.TryGetValue(Identifier.ID, out stored) || stored.GetType() != GetType()) return false;
            // Properties are copied by reference, so the selected object shares its profile,
            // material and points with the stored one, whereas Tekla Structures reads them anew
            // from the model.
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
                if (property.CanWrite && property.CanRead && property.GetIndexParameters().Length == 0)
                    property.SetValue(this, property.GetValue(stored));
            userProperties.Clear();
            foreach (KeyValuePair<string, object> pair in stored.userProperties) userProperties[pair.Key] = pair.Value;
            return true;
        }

        public virtual CoordinateSystem GetCoordinateSystem() { return new CoordinateSystem(); }

        public bool SetUserProperty(string name, string value) { userProperties[name] = value; return true; }

        public bool GetUserProperty(string name, ref string value) { return Read(userProperties, name, ref value); }

        /// <summary>Report properties include the user properties, as in the host.</summary>
        public bool GetReportProperty(string name, ref string value) { return Read(ReportProperties, name, ref value) || Read(userProperties, name, ref value); }
        public bool GetReportProperty(string name, ref double value) { return Read(ReportProperties, name, ref value) || Read(userProperties, name, ref value); }

        public Dictionary<string, object> GetAllUserProperties() { return new Dictionary<string, object>(userProperties); }

        private static bool Read<T>(Dictionary<string, object> properties, string name, ref T value)
        {
            object stored;
            if (name == null || !properties.TryGetValue(name, out stored) || !(stored is T)) return false;
            value = (T)stored;
            return true;
        }
    }

    public class Profile { public string ProfileString { get; set; } = string.Empty; }

    public class Material { public string MaterialString { get; set; } = string.Empty; }

    public class Position
    {
        public enum PlaneEnum { MIDDLE, LEFT, RIGHT }
        public enum RotationEnum { FRONT, TOP, BACK, BELOW }
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }

        public PlaneEnum Plane { get; set; }
        public double PlaneOffset { get; set; }
        public RotationEnum Rotation { get; set; }
        public double RotationOffset { get; set; }
        public DepthEnum Depth { get; set; }
        public double DepthOffset { get; set; }

        public override string ToString() { return Plane + " " + Rotation + " " + Depth; }
    }

    public abstract class Part : ModelObject
    {
        public string Name { get; set; } = string.Empty;
        public Profile Profile { get; set; } = new Profile();
        public Material Material { get; set; } = new Material();
        public Position Position { get; set; } = new Position();
    }

    public class Beam : Part
    {
        public enum BeamTypeEnum { BEAM, PANEL, STRIP_FOOTING, COLUMN }

        public Beam() { }
        public Beam(BeamTypeEnum type) { Type = type; }

        public BeamTypeEnum Type { get; set; }
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();

        internal override ModelObjectEnum Kind { get { return ModelObjectEnum.BEAM; } }

        /// <summary>Local x along the part; local y toward global z, or global x on vertical parts.</summary>
        public override CoordinateSystem GetCoordinateSystem()
        {
            Vector x = new Vector(EndPoint - StartPoint);
            x.Normalize();
            Vector up = Math.Abs(x.Z) > 0.999 ? new Vector(-1, 0, 0) : new Vector(0, 0, 1);
            Vector y = x.Cross(up).Cross(x) * -1;
            y.Normalize();
            return new CoordinateSystem(new Point(StartPoint), x, y);
        }
    }

    public class Chamfer { }

    public class ContourPoint : Point
    {
        public Chamfer Chamfer { get; set; }

        public ContourPoint() { }
        public ContourPoint(Point point, Chamfer chamfer) : base(point) { Chamfer = chamfer; }
    }

    public class Contour { public ArrayList ContourPoints { get; set; } = new ArrayList(); }

    public class ContourPlate : Part
    {
        public Contour Contour { get; set; } = new Contour();

        internal override ModelObjectEnum Kind { get { return ModelObjectEnum.CONTOURPLATE; } }

        public bool AddContourPoint(ContourPoint point) { Contour.ContourPoints.Add(point); return true; }
    }

    public class LoadGroup : ModelObject
    {
        public enum LoadGroupType
        {
            LOAD_TYPE_NONE, LOAD_TYPE_DEAD, LOAD_TYPE_LIVE, LOAD_TYPE_SNOW, LOAD_TYPE_WIND,
            LOAD_TYPE_TEMPERATURE, LOAD_TYPE_QUAKE, LOAD_TYPE_PRESTRESS
        }

        public string GroupName { get; set; } = string.Empty;
        public LoadGroupType GroupType { get; set; }

        internal override ModelObjectEnum Kind { get { return ModelObjectEnum.LOAD_GROUP; } }
    }

    public abstract class Load : ModelObject
    {
        public LoadGroup Group { get; set; }
        public Vector PrimaryAxisDirection { get; set; } = new Vector();
    }

    public class LoadLine : Load
    {
        public enum LineLoadFormEnum { UNIFORM, LINEAR }

        public Point Position1 { get; set; } = new Point();
        public Point Position2 { get; set; } = new Point();
        public Vector P1 { get; set; } = new Vector();
        public Vector P2 { get; set; } = new Vector();
        public LineLoadFormEnum LoadForm { get; set; }

        internal override ModelObjectEnum Kind { get { return ModelObjectEnum.LOAD_LINE; } }
    }

    public class LoadPoint : Load
    {
        public Point Position { get; set; } = new Point();
        public Vector P { get; set; } = new Vector();
        public Vector Moment { get; set; } = new Vector();

        internal override ModelObjectEnum Kind { get { return ModelObjectEnum.LOAD_POINT; } }
    }

    public class Detail
    {
        /// <summary>The plug-in compares member releases with RES_FIXED.</summary>
        public static class ResTypeEnum
        {
            public const Tekla.Structures.Analysis.AnalysisConnectivity.ConnectivityEnum RES_FIXED = Tekla.Structures.Analysis.AnalysisConnectivity.ConnectivityEnum.FIXED;
        }
    }

    public class ModelObjectEnumerator : IEnumerator
    {
        private readonly List<ModelObject> objects;
        private int index = -1;

        internal ModelObjectEnumerator(List<ModelObject> objects) { this.objects = objects; }

        public object Current { get { return objects[index]; } }
        public bool MoveNext() { return ++index < objects.Count; }
        public void Reset() { index = -1; }
        public int GetSize() { return objects.Count; }
        public IEnumerator GetEnumerator() { return this; }
    }

    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjects() { return new ModelObjectEnumerator(new List<ModelObject>(Model.Objects.Values)); }

        public ModelObjectEnumerator GetAllObjectsWithType(ModelObject.ModelObjectEnum type)
        {
            return new ModelObjectEnumerator(new List<ModelObject>(Model.Objects.Values).FindAll(o => o.Kind == type));
        }
    }

    public class TransformationPlane
    {
        public TransformationPlane() : this(new CoordinateSystem()) { }
        public TransformationPlane(CoordinateSystem coordinateSystem)
        {
            TransformationMatrixToGlobal = Matrix.ToGlobal(coordinateSystem);
        }

        public Matrix TransformationMatrixToGlobal { get; private set; }
    }

    public class WorkPlaneHandler
    {
        private TransformationPlane current = new TransformationPlane();

        public TransformationPlane GetCurrentTransformationPlane() { return current; }
        /// <summary>
        /// Only the plane is stored here, and no coordinate is ever transformed, whereas in Tekla
        /// Structures later reads and inserts use the current work plane.
        /// </summary>
        public bool SetCurrentTransformationPlane(TransformationPlane plane) { current = plane; return true; }
    }
}

namespace Tekla.Structures.Model.UI
{
    /// <summary>The parts selected in the host's view.</summary>
    public class ModelObjectSelector
    {
        public static readonly List<ModelObject> Selected = new List<ModelObject>();

        public bool Select(ArrayList objects)
        {
            // The objects are only recorded in the static Selected list, whereas Tekla Structures
            // selects them in the model views.
            Selected.Clear();
            foreach (object o in objects) Selected.Add((ModelObject)o);
            return true;
        }
    }
}

namespace Tekla.Structures.Model.Operations
{
    /// <summary>Named by the plug-in's using lines only.</summary>
    public static class Operation { }
}

namespace Tekla.Structures.Model.Graphics
{
    /// <summary>Named by the plug-in's using lines only.</summary>
    public class GraphicsDrawer { }
}
