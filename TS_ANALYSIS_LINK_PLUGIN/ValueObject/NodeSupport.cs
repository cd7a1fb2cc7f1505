/*
 * Holds a node's support condition for three translations and three rotations as library
 * SupportEnum values, each paired with a double spring value; all are plain settable properties.
 */
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class NodeSupport
    {
   
        public NodeSupport() { }

       
        public Tekla.Structures.Analysis.AnalysisSupport.SupportEnum TypeUx { get; set; }

        public Tekla.Structures.Analysis.AnalysisSupport.SupportEnum TypeUy { get; set; }

        public Tekla.Structures.Analysis.AnalysisSupport.SupportEnum TypeUz { get; set; }

        public Tekla.Structures.Analysis.AnalysisSupport.SupportEnum TypeMx { get; set; }

        public Tekla.Structures.Analysis.AnalysisSupport.SupportEnum TypeMy { get; set; }

        public Tekla.Structures.Analysis.AnalysisSupport.SupportEnum TypeMz { get; set; }

        /// <summary>
        /// Spring values are set independently of their types; this class does not check them
        /// against each other.
        /// </summary>
        public double SpringValueUx { get; set; }

        public double SpringValueUy { get; set; }

        public double SpringValueUz { get; set; }

        public double SpringValueMx { get; set; }

        public double SpringValueMy { get; set; }

        public double SpringValueMz { get; set; }
    }
}
