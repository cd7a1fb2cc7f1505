/*
 * Value object for a cross-section. It carries the section's identity, its numeric properties and
 * dimensions, its placement on the member and its profile type. Placement covers the depth, plane
 * and rotation positions with their offsets, the centroid flags and the reference axis. Values are
 * only stored, never computed or checked here. Clone is the one behavior: a field-by-field copy
 * that lets a caller change one section's placement or properties without touching the original.
 */
using System;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using static Tekla.Structures.Model.Position;
using static Tekla.Structures.Analysis.AnalysisModel;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Section
    {
        /// <summary>
        /// Same type as the referenceAxisForMember field: written through AnalysisModel here and
        /// through the static using for the field.
        /// </summary>
        public AnalysisModel.AxisLocationEnum ReferenceAxisForMember
        {
            get { return referenceAxisForMember; }
            set { referenceAxisForMember = value; }
        } 

        private int id = 0;
        /// <summary>
        /// Name and ExternalName are separate strings. Clone copies both, and nothing here keeps
        /// them in step.
        /// </summary>
        private string name;
        private string externalName;
        /// <summary>
        /// Every numeric property from here on is a plain double that starts at 0. Values are
        /// stored without conversion or range checks, so an unset value cannot be told apart from a
        /// real 0.
        /// </summary>
        private double propertyA;
        private double propertyAvy;
        private double propertyAvz;
        private double propertyG;
        private double propertyIt;
        private double propertyIw;
        private double propertyIy;
        private double propertyIyy;
        private double propertyIz;
        private double propertyIzz;
        private double propertyWplyy;
        private double propertyWplzz;
        private double propertyWyy;
        private double propertyWzz;
        /// <summary>
        /// Kept independent of the values above, so setting H does not update A or any other
        /// property.
        /// </summary>
        private double propertyH;
        private double propertyB;
        private double propertyTw;
        private double propertyTf;
        /// <summary>
        /// Nothing here ties these numbered values to Type or to each other.
        /// </summary>
        private double propertyB1;
        private double propertyB2;
        private double propertyB3;
        private double propertyB4;
        private double propertyT1;
        private double propertyT2;
        private double propertyT3;
        private double propertyT4;
        private double propertyR1;
        private double propertyR2;
        /// <summary>
        /// Placement defaults are depth and plane MIDDLE and rotation TOP, each with its offset at
        /// 0.
        /// </summary>
        private DepthEnum depthPosition = DepthEnum.MIDDLE;
        private PlaneEnum planePosition = PlaneEnum.MIDDLE;
        private RotationEnum rotationPosition = RotationEnum.TOP;
        /// <summary>
        /// Offsets are stored as given; nothing here applies them to the position enums.
        /// </summary>
        private double offsetPlane = 0;
        private double offsetDepth = 0;
        private double offsetRotation = 0;
        private bool horizontalOffsetIsFromCentroid;
        private bool verticalOffsetIsFromCentroid;

        private AxisLocationEnum referenceAxisForMember;

        private ProfileType type;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ExternalName
        {
            get { return externalName; }
            set { externalName = value; }
        }
        public double A
        {
            get { return propertyA; }
            set { propertyA = value; }
        }

        public double Avy
        {
            get { return propertyAvy; }
            set { propertyAvy = value; }
        }
        public double Avz
        {
            get { return propertyAvz; }
            set { propertyAvz = value; }
        }
        public double G
        {
            get { return propertyG; }
            set { propertyG = value; }
        }
        public double It
        {
            get { return propertyIt; }
            set { propertyIt = value; }
        }
        public double Iw
        {
            get { return propertyIw; }
            set { propertyIw = value; }
        }
        public double Iy
        {
            get { return propertyIy; }
            set { propertyIy = value; }
        }
        public double Iyy
        {
            get { return propertyIyy; }
            set { propertyIyy = value; }
        }
        public double Iz
        {
            get { return propertyIz; }
            set { propertyIz = value; }
        }
        public double Izz
        {
            get { return propertyIzz; }
            set { propertyIzz = value; }
        }
        public double Wplyy
        {
            get { return propertyWplyy; }
            set { propertyWplyy = value; }
        }
        public double Wplzz
        {
            get { return propertyWplzz; }
            set { propertyWplzz = value; }
        }
        public double Wyy
        {
            get { return propertyWyy; }
            set { propertyWyy = value; }
        }
        public double Wzz
        {
            get { return propertyWzz; }
            set { propertyWzz = value; }
        }
        public double H
        {
            get { return propertyH; }
            set { propertyH = value; }
        }
        public double B
        {
            get { return propertyB; }
            set { propertyB = value; }
        }
        public double Tw
        {
            get { return propertyTw; }
            set { propertyTw = value; }
        }
        public double Tf
        {
            get { return propertyTf; }
            set { propertyTf = value; }
        }
        public double B1
        {
            get { return propertyB1; }
            set { propertyB1 = value; }
        }
        public double B2
        {
            get { return propertyB2; }
            set { propertyB2 = value; }
        }
        public double B3
        {
            get { return propertyB3; }
            set { propertyB3 = value; }
        }
        public double B4
        {
            get { return propertyB4; }
            set { propertyB4 = value; }
        }
        public double T1
        {
            get { return propertyT1; }
            set { propertyT1 = value; }
        }
        public double T2
        {
            get { return propertyT2; }
            set { propertyT2 = value; }
        }
        public double T3
        {
            get { return propertyT3; }
            set { propertyT3 = value; }
        }
        public double T4
        {
            get { return propertyT4; }
            set { propertyT4 = value; }
        }
        public double R1
        {
            get { return propertyR1; }
            set { propertyR1 = value; }
        }
        public double R2
        {
            get { return propertyR2; }
            set { propertyR2 = value; }
        }

        public DepthEnum DepthPosition
        {
            get { return depthPosition; }
            set { depthPosition = value; }
        }

        public PlaneEnum PlanePosition
        {
            get { return planePosition; }
            set { planePosition = value; }
        }

        public RotationEnum RotationPosition
        {
            get { return rotationPosition; }
            set { rotationPosition = value; }
        }

        public double OffsetPlane
        {
            get { return offsetPlane; }
            set { offsetPlane = value; }
        }

        public double OffsetDepth
        {
            get { return offsetDepth; }
            set { offsetDepth = value; }
        }


        public double OffsetRotation
        {
            get { return offsetRotation; }
            set { offsetRotation = value; }
        }

        /// <summary>
        /// Clone assigns this directly rather than building a new one.
        /// </summary>
        public ProfileType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Auto-implemented, so these have their own hidden storage, and Clone copies them through
        /// the properties.
        /// </summary>
        public bool VerticalOffsetIsFromCentroid { get; set; }
        public bool HorizontalOffsetIsFromCentroid { get; set; }
        /// <summary>
        /// Auto-implemented flag, false until set.
        /// </summary>
        public bool UseWarpingEffect { get; set; }

        /// <summary>
        /// Returns a new Section with every backing field and auto-property copied. Any member
        /// added to the class must also be copied here, or clones get its default instead; a missed
        /// OffsetDepth, for example, would come back as 0.
        /// </summary>
        public Section Clone()
        {
            Section newSection = new Section();
            // Private fields of another instance of the same class are reachable here, so the copy
            // bypasses the property setters.
            newSection.id = this.id;
            newSection.name = this.name;
            newSection.externalName = this.externalName;
            newSection.propertyA = this.propertyA;
            newSection.propertyAvy = this.propertyAvy;
            newSection.propertyAvz = this.propertyAvz;
            newSection.propertyG = this.propertyG;
            newSection.propertyIt = this.propertyIt;
            newSection.propertyIw = this.propertyIw;
            newSection.propertyIy = this.propertyIy;
            newSection.propertyIyy = this.propertyIyy;
            newSection.propertyIz = this.propertyIz;
            newSection.propertyIzz = this.propertyIzz;
            newSection.propertyWplyy = this.propertyWplyy;
            newSection.propertyWplzz = this.propertyWplzz;
            newSection.propertyWyy = this.propertyWyy;
            newSection.propertyWzz = this.propertyWzz;
            newSection.propertyH = this.propertyH;
            newSection.propertyB = this.propertyB;
            newSection.propertyTw = this.propertyTw;
            newSection.propertyTf = this.propertyTf;
            newSection.propertyB1 = this.propertyB1;
            newSection.propertyB2 = this.propertyB2;
            newSection.propertyB3 = this.propertyB3;
            newSection.propertyB4 = this.propertyB4;
            newSection.propertyT1 = this.propertyT1;
            newSection.propertyT2 = this.propertyT2;
            newSection.propertyT3 = this.propertyT3;
            newSection.propertyT4 = this.propertyT4;
            newSection.propertyR1 = this.propertyR1;
            newSection.propertyR2 = this.propertyR2;
            // Enums and doubles are copied by value, so later changes to the clone's placement
            // leave the original unchanged.
            newSection.depthPosition = this.depthPosition;
            newSection.planePosition = this.planePosition;
            newSection.rotationPosition = this.rotationPosition;
            newSection.offsetPlane = this.offsetPlane;
            newSection.offsetDepth = this.offsetDepth;
            newSection.offsetRotation = this.offsetRotation; 
            newSection.HorizontalOffsetIsFromCentroid = this.HorizontalOffsetIsFromCentroid;
            newSection.VerticalOffsetIsFromCentroid = this.VerticalOffsetIsFromCentroid;
            newSection.referenceAxisForMember = this.referenceAxisForMember;
            newSection.UseWarpingEffect = this.UseWarpingEffect; 
            newSection.type = this.type;
            return newSection;
        }
    }
}
