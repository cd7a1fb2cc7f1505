/*
 * Value object for a load along a beam. It holds start and end distances with start and end
 * values, a coordinate system code, a load type, an optional load group and a link back to the
 * Tekla decomposed member load. IsSimilar decides whether two such loads can be treated as the
 * same.
 */
using System;
using Tekla.Structures.Analysis;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class MemberLoad
    {
        private int id = 0;
        /// <summary>
        /// Id of the beam the load lies on. IsSimilar ignores it, so matching loads on different
        /// beams compare as similar.
        /// </summary>
        private int beamId;
        private double startDistance;
        private double endDistance;
        private double startValue;
        private double endValue;
        private int coordinateSystemCode;
        private int loadType;
        private LoadGroup loadGroup = null;
        private AnalysisDecomposedMemberLoad teklaMemberLoad = null;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public int BeamId
        {
            get { return beamId; }
            set { beamId = value; }
        }
        public double StartDistance
        {
            get { return startDistance; }
            set { startDistance = value; }
        }
        public double EndDistance
        {
            get { return endDistance; }
            set { endDistance = value; }
        }
        public double StartValue
        {
            get { return startValue; }
            set { startValue = value; }
        }
        public double EndValue
        {
            get { return endValue; }
            set { endValue = value; }
        }
        public int CSCode
        {
            get { return coordinateSystemCode; }
            set { coordinateSystemCode = value; }
        }
        public int LoadType
        {
            get { return loadType; }
            set { loadType = value; }
        }
        public LoadGroup LoadGroup
        {
            get { return loadGroup; }
            set { loadGroup = value; }
        }
        public AnalysisDecomposedMemberLoad TeklaMemberLoad
        {
            get { return teklaMemberLoad; }
            set { teklaMemberLoad = value; }
        }

        /// <summary>
        /// Compares the four numbers within an absolute tolerance, the two codes exactly and the
        /// load groups by name. ID, BeamId and TeklaMemberLoad are not compared. A null argument is
        /// never similar.
        /// </summary>
        public bool IsSimilar(MemberLoad otherLoad)
        {
            if (otherLoad == null)
            {
                return false;
            }

            // Differences up to 1E-03 pass: start values 10.0 and 10.0008 are similar, while 10.0
            // and 10.002 are not.
            const double eps = 1E-03;
            if (Math.Abs(startDistance - otherLoad.startDistance) > eps)
            {
                return false;
            }
            if (Math.Abs(startValue - otherLoad.startValue) > eps)
            {
                return false;
            }
            if (Math.Abs(endDistance - otherLoad.endDistance) > eps)
            {
                return false;
            }
            if (Math.Abs(endValue - otherLoad.endValue) > eps)
            {
                return false;
            }
            if (this.coordinateSystemCode != otherLoad.coordinateSystemCode)
            {
                return false;
            }
            if (this.loadType != otherLoad.loadType)
            {
                return false;
            }

            // A match needs both groups null or both present; exactly one null is a mismatch.
            if (this.loadGroup != null && otherLoad.loadGroup == null)
            {
                return false;
            }
            if (this.loadGroup == null && otherLoad.loadGroup != null)
            {
                return false;
            }
            if (this.loadGroup != null && otherLoad.loadGroup != null)
            {
                // Only the name is compared, not the group type as in LoadGroup.Equals.
                if (this.loadGroup.Name != otherLoad.loadGroup.Name)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
