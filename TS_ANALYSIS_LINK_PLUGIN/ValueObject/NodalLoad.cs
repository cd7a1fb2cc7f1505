/*
 * Value object for a load applied at a node as a force vector and a moment vector. It also holds
 * an optional load group and a link to the Tekla decomposed node load, and IsSimilar compares two
 * such loads.
 */
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using static Tekla.Structures.Analysis.AnalysisModel;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class NodalLoad
    {
        private int id = 0;
        /// <summary>
        /// Id of the loaded node. IsSimilar ignores it, along with ID and TeklaNodeLoad.
        /// </summary>
        private int nodeId;
        private Vector force;
	    private Vector moment;
        private LoadGroup loadGroup = null;
        private AnalysisDecomposedNodeLoad teklaNodeLoad = null;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public int NodeId
        {
            get { return nodeId; }
            set { nodeId = value; }
        }
        public Vector Force
        {
            get { return force; }
            set { force = value; }
        }
        public Vector Moment
        {
            get { return moment; }
            set { moment = value; }
        }
        public LoadGroup LoadGroup
        {
            get { return loadGroup; }
            set { loadGroup = value; }
        }
        public AnalysisDecomposedNodeLoad TeklaNodeLoad
        {
            get { return teklaNodeLoad; }
            set { teklaNodeLoad = value; }
        }

        /// <summary>
        /// Force, moment and load group must each be null on both sides, or present on both and
        /// matching. Vectors are compared with Vector's != operator, with no tolerance added here.
        /// Load groups match by name only.
        /// </summary>
        public bool IsSimilar(NodalLoad otherLoad)
        {
            if (this.force != null && otherLoad.force == null)
            {
                return false;
            }
            if (this.force == null && otherLoad.force != null)
            {
                return false;
            }
            if (this.force != null && otherLoad.force != null)
            {
                if (this.force != otherLoad.force)
                {
                    return false;
                }
            }

            if (this.moment != null && otherLoad.moment == null)
            {
                return false;
            }
            if (this.moment == null && otherLoad.moment != null)
            {
                return false;
            }
            if (this.moment != null && otherLoad.moment != null)
            {
                if (this.moment != otherLoad.moment)
                {
                    return false;
                }
            }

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
                if (this.loadGroup.Name != otherLoad.loadGroup.Name)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
