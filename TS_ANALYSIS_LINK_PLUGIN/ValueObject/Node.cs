/*
 * Value object for an analysis node. It holds an id, an analysis id, a model id, X/Y/Z coordinates
 * and a free-form tag, plus support data in two forms: an integer list and a NodeSupport.
 */
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Node
    {
        private int id = 0;
        private int analysisId = 0;
        private double x;
        private double y;
        private double z;
        private int modelId;
        private object tag;

        private List<int> supports = null;

        /// <summary>
        /// Gives Supports six zero entries, so indexes 0 to 5 are valid on a fresh node.
        /// </summary>
        public Node()
        {
            supports = new List<int>();
            supports.Add(0);
            supports.Add(0);
            supports.Add(0);
            supports.Add(0);
            supports.Add(0);
            supports.Add(0);
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public int AnalysisID
        {
            get { return analysisId; }
            set { analysisId = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double Z
        {
            get { return z; }
            set { z = value; }
        }
        public int ModelID
        {
            get { return modelId; }
            set { modelId = value; }
        }
        /// <summary>
        /// The setter takes any list as it is, with no length check. It is not kept in step with
        /// NodeSupports.
        /// </summary>
        public List<int> Supports
        {
            get { return supports; }
            set { supports = value; } 
        }
        public NodeSupport NodeSupports { get; set; }
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Tab-separated id and coordinates. Analysis id, model id and supports are left out.
        /// </summary>
        public override string ToString()
        {
            return id + ",\t" + x + ",\t" + y + ",\t" + z;

        }
    }
}
