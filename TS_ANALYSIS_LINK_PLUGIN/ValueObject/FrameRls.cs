/*
 * Describes the end releases of one member: for each end and each of six degrees of freedom, a
 * library ConnectivityEnum type and a double value. AnalysisDesignModel keeps these in a
 * dictionary keyed by MemberId, at most one per member.
 */
using Tekla.Structures.Analysis;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class FrameRls
    {
        
        private int memberId;
        private int startTypeUx;
        private int startTypeUy;
        private int startTypeUz;
        private int startTypeMx;
        private int startTypeMy;
        private int startTypeMz;
        private int endTypeUx;
        private int endTypeUy;
        private int endTypeUz;
        private int endTypeMx;
        private int endTypeMy;
        private int endTypeMz;

        /// <summary>
        /// AddFrameRelease reads this once as the dictionary key, so changing it after adding
        /// leaves the object filed under the old id.
        /// </summary>
        public int MemberId
        {
            get { return this.memberId; }
            set { this.memberId = value; }
        }

        public AnalysisConnectivity.ConnectivityEnum StartTypeUx { get; set; }

        public AnalysisConnectivity.ConnectivityEnum StartTypeUy { get; set; }

        public AnalysisConnectivity.ConnectivityEnum StartTypeUz { get; set; }

        public AnalysisConnectivity.ConnectivityEnum StartTypeMx { get; set; }

        public AnalysisConnectivity.ConnectivityEnum StartTypeMy { get; set; }

        public AnalysisConnectivity.ConnectivityEnum StartTypeMz { get; set; }

        public AnalysisConnectivity.ConnectivityEnum EndTypeUx { get; set; }

        public AnalysisConnectivity.ConnectivityEnum EndTypeUy { get; set; }

        public AnalysisConnectivity.ConnectivityEnum EndTypeUz { get; set; }

        public AnalysisConnectivity.ConnectivityEnum EndTypeMx { get; set; }

        public AnalysisConnectivity.ConnectivityEnum EndTypeMy { get; set; }

        public AnalysisConnectivity.ConnectivityEnum EndTypeMz { get; set; }

        /// <summary>
        /// Each value pairs with the type of the same end and component, for example StartValueMy
        /// with StartTypeMy; this class does not check that the two agree.
        /// </summary>
        public double StartValueUx { get; set; }

        public double StartValueUy { get; set; }

        public double StartValueUz { get; set; }

        public double StartValueMx { get; set; }

        public double StartValueMy { get; set; }

        public double StartValueMz { get; set; }

        public double EndValueUx { get; set; }

        public double EndValueUy { get; set; }

        public double EndValueUz { get; set; }

        public double EndValueMx { get; set; }

        public double EndValueMy { get; set; }

        public double EndValueMz { get; set; }
    }
}
