/*
 * Models a beam-like element between a start and an end node. It carries start and end sections,
 * an up direction, positioning enums with offsets, a reference axis, and links to the library's
 * AnalysisMember and AnalysisPart. BetaAngle derives the member's rotation about its own axis from
 * the node coordinates and UpDirection, using the private CrossProduct helpers. IsVertical and
 * GetLength likewise work only from the two nodes. Nodes and sections are plain references that
 * callers must set before these computed members are read.
 */
using System;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using static Tekla.Structures.Model.Position;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Member : Element
    {
        private int beamType = 0;
        private Section startSection;
        private Section endSection;
        private Node startNode;
        private Node endNode;
        /// <summary>
        /// Null until set; BetaAngle reads its components whenever the linked model part's Tag is a
        /// Part, so it must be set by then.
        /// </summary>
        private Vector updirection;
        /// <summary>
        /// Start and end offsets default to zero vectors rather than null.
        /// </summary>
        private Vector startOffset = new Vector(0, 0, 0);
        private Vector endOffset = new Vector(0, 0, 0);
        /// <summary>
        /// Positioning defaults are middle plane, middle depth and top rotation, with zero offsets.
        /// </summary>
        private PlaneEnum planePosition = PlaneEnum.MIDDLE;
        private DepthEnum depthPosition = DepthEnum.MIDDLE;
        private RotationEnum rotationPosition = RotationEnum.TOP;
        private double offsetPlane = 0;
        private double offsetDepth = 0;
        private double offsetRotation = 0;
        private AnalysisModel.AxisLocationEnum referenceAxis;

        public Member()
        {
        }
        
        public Section StartSection
        {
            get { return this.startSection; }
            set { this.startSection = value; }
        }

        public Section EndSection
        {
            get { return this.endSection; }
            set { this.endSection = value; }
        }

        public Node StartNode
        {
            get { return startNode; }
            set { startNode = value; }
        }

        public Node EndNode
        {
            get { return endNode; }
            set { endNode = value; }
        }

        public Vector UpDirection
        {
            get { return this.updirection; }
            set { this.updirection = value; }
        }

        public PlaneEnum PlanePosition
        {
            get { return this.planePosition; }
            set { this.planePosition = value; }
        }

        public DepthEnum DepthPosition
        {
            get { return depthPosition; }
            set { this.depthPosition = value; }
        }

        public RotationEnum RotationPosition
        {
            get { return this.rotationPosition; }
            set { this.rotationPosition = value; }
        }

        public double OffsetPlane
        {
            get { return this.offsetPlane; }
            set { this.offsetPlane = value; }
        }

        public double OffsetDepth
        {
            get { return this.offsetDepth; }
            set { this.offsetDepth = value; }
        }

        public double OffsetRotation
        {
            get { return this.offsetRotation; }
            set { this.offsetRotation = value; }
        }

        public AnalysisModel.AxisLocationEnum ReferenceAxis
        {
            get { return this.referenceAxis; }
            set { this.referenceAxis = value; }
        }

        public Vector StartOffset
        {
            get { return this.startOffset; }
            set { this.startOffset = value; }
        }

        public Vector EndOffset
        {
            get { return this.endOffset; }
            set { this.endOffset = value; }
        }

        /// <summary>
        /// Returns 0 unless ModelPart.Tag is a Tekla.Structures.Model.Part; ModelPart itself must
        /// be non-null. ToString also reads this property.
        /// </summary>
        public double BetaAngle
        {
            get
            {
                if (this.ModelPart.Tag != null //Is visualisation object null?
                    && this.ModelPart.Tag is Tekla.Structures.Model.Part)
                {
                    int verticalMember = 0;
                    double beta = 0;
                    // errorGap is the tolerance for degenerate vectors; roundGap snaps angles that
                    // lie within 0.01 degree of a whole number.
                    double errorGap = 0.000001;
                    double roundGap = 0.01;
                    double rounded = 0.0;
                    // Member axis, running from the start node to the end node.
                    double x = this.endNode.X - this.startNode.X;
                    double y = this.endNode.Y - this.startNode.Y;
                    double z = this.endNode.Z - this.startNode.Z;
                    // The factor 180/π, which converts radians to degrees.
                    double toDegree = 360 / (2 * Math.PI);
                    Vector up = this.UpDirection;
                    double upx = up.X;
                    double upy = up.Y;
                    double upz = up.Z;
                    double p0pXp1p = 0.0;
                    double p0pX = 0.0;
                    double p0pY = 0.0;
                    double p0pZ = 0.0;

                    // Here a member counts as vertical when its horizontal projection is shorter
                    // than 0.000001, a much tighter test than IsVertical's rounding.
                    if (Math.Sqrt(x * x + y * y) < errorGap)
                    {
                        verticalMember = 1;
                    }

                    // p0p is axis × up. Its length p0pXp1p is near zero when up is zero or
                    // parallel to the axis, and beta then stays 0.
                    CrossProduct(x, y, z, upx, upy, upz, ref p0pX, ref p0pY, ref p0pZ, ref p0pXp1p);

                    if (p0pXp1p > errorGap)
                    {
                        if (verticalMember == 1)
                        {
                            // For a vertical member the angle comes from the plan direction of
                            // axis × up. For example, axis (0, 0, 1) and up (1, 0, 0) give p0p (0,
                            // 1, 0) and Atan2(0, 1) = 0, so beta = 180; a C-profile start section
                            // flips this to -180.
                            beta = (-1) * (Math.Atan2(p0pX, p0pY) * toDegree) + 180;
                            if (startSection != null && this.startSection.Type == ProfileType.C)
                            {
                                beta *= (-1);
                            }
                        }
                        else
                        {
                            double p1pX = 0.0;
                            double p1pY = 0.0;
                            double p1pZ = 0.0;
                            double p1pLength = 0.0;
                            double p1pXp = 0.0;
                            double cos = 0;
                            double crossX = 0;
                            double crossY = 0;
                            double crossZ = 0;

                            // p1p = axis × global Z (scaled by 1000) is the horizontal reference
                            // perpendicular to the axis, and beta is the angle from it to p0p. For
                            // example, axis (1, 0, 0) and up (0, 0, 1) give p0p (0, -1, 0) and p1p
                            // (0, -1000, 0), so cos = 1000 / 1000 = 1 and beta = 0.
                            CrossProduct(x, y, z, 0, 0, 1000, ref p1pX, ref p1pY, ref p1pZ, ref p1pLength);
                            p1pXp = p0pXp1p * p1pLength;
                            // Guards the division that follows against a zero product of lengths.
                            if (p1pXp > 0)
                            {
                                cos = (p0pX * p1pX + p0pY * p1pY + p0pZ * p1pZ) / p1pXp;
                                // Clamped because rounding can push the ratio slightly past ±1,
                                // where Math.Acos returns NaN.
                                if (cos > 1)
                                {
                                    cos = 1;
                                }
                                else if (cos < (-1))
                                {
                                    cos = -1;
                                }
                                beta = Math.Acos(cos) * toDegree;

                                // The sign of (p1p × p0p) · axis shows which side of p1p the
                                // vector p0p lies on around the axis. A negative result makes beta
                                // negative, so angles span -180 to 180.
                                CrossProduct(p1pX, p1pY, p1pZ, p0pX, p0pY, p0pZ, ref crossX, ref crossY, ref crossZ);
                                if (crossX * x + crossY * y + crossZ * z < 0)
                                {
                                    beta = -beta;
                                }
                            }

                        }
                        // Snaps to a whole degree when beta is within 0.01 of it. For example,
                        // 89.996 gives Floor(90.006) = 90 with a gap of 0.004, so beta becomes 90;
                        // 45.5 gives 45 with a gap of 0.5 and is left unchanged.
                        rounded = Math.Floor(beta + roundGap);
                        if (Math.Abs(beta - rounded) < roundGap)
                        {
                            beta = rounded;
                        }
                    }
                    return beta;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Compares the start and end X and Y after Math.Round to whole units, so 10.4 and 9.6 both
        /// become 10 and count as equal. Returns false when either node is missing.
        /// </summary>
        public override bool IsVertical
        {
            get
            {
                if (this.startNode != null && this.endNode != null)
                {
                    if ((Math.Round(this.startNode.X) == Math.Round(this.endNode.X) &&
                            Math.Round(this.startNode.Y) == Math.Round(this.endNode.Y)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public AnalysisMember AnalysisMember { get; set; }

        public AnalysisPart AnalysisPart { get; set; } 
        
        public string ExternalGuid { get; set; }

        public string ExternalId { get; set; }
        
        /// <summary>
        /// Missing material, sections or nodes print as empty strings, but BetaAngle is always
        /// evaluated, so ModelPart must be set.
        /// </summary>
        public override string ToString()
        {
            return " ID:" + ID.ToString() + " Type:" + this.beamType.ToString() + " Material:" + ((this.Material != null) ? this.Material.ID.ToString() : string.Empty) + " S.Sect" + ((this.startSection != null) ? this.startSection.ID.ToString() : string.Empty) + " E.sect" + ((this.endSection != null) ? this.endSection.ID.ToString() : string.Empty) + " S.node" + ((this.startNode != null) ? this.startNode.ID.ToString() : string.Empty) + " E.node" + ((this.endNode != null) ? this.endNode.ID.ToString() : string.Empty) + " beta:" + this.BetaAngle.ToString() + ",\t; Tekla ID: " + this.ModelID.ToString();
        }

        /// <summary>
        /// Euclidean distance between the two nodes, or 0 when either node is null.
        /// </summary>
        public double GetLength()
        {
            double length = 0;
            if (this.startNode != null && this.endNode != null)
            {
                length = Math.Sqrt(Math.Pow((this.startNode.X - this.endNode.X), 2) + Math.Pow((this.startNode.Y - this.endNode.Y), 2) + Math.Pow((this.startNode.Z - this.endNode.Z), 2));
            }
            return length;
        }

        /// <summary>
        /// Writes the cross product of the first vector with the second into the three outputs, and
        /// its length into the fourth.
        /// </summary>
        private void CrossProduct(double localX_X, double localX_Y, double localX_Z, double up_X, double up_Y, double up_Z, ref double uplocalZ0_X, ref double uplocalZ0_Y, ref double uplocalZ0_Z, ref double uplocalZ0_Length)
        {
            uplocalZ0_X = (localX_Y * up_Z) - (localX_Z * up_Y);
            uplocalZ0_Y = (localX_Z * up_X) - (localX_X * up_Z);
            uplocalZ0_Z = (localX_X * up_Y) - (localX_Y * up_X);

            uplocalZ0_Length = Math.Sqrt(uplocalZ0_X * uplocalZ0_X + uplocalZ0_Y * uplocalZ0_Y + uplocalZ0_Z * uplocalZ0_Z);
        }

        //Overloaded CrossProduct
        private void CrossProduct(double localX_X, double localX_Y, double localX_Z, double up_X, double up_Y, double up_Z, ref double uplocalZ0_X, ref double uplocalZ0_Y, ref double uplocalZ0_Z)
        {
            // Same product without the length; BetaAngle uses it for the sign test.
            uplocalZ0_X = (localX_Y * up_Z) - (localX_Z * up_Y);
            uplocalZ0_Y = (localX_Z * up_X) - (localX_X * up_Z);
            uplocalZ0_Z = (localX_X * up_Y) - (localX_Y * up_X);
        }
    }
}
