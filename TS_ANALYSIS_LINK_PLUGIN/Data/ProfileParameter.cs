/*
 * Pairs a Tekla Structures profile string with an analysis profile string, both starting empty.
 */
using Tekla.Structures.Model;


namespace TS_ANALYSIS_LINK_PLUGIN.Data
{
    public class ProfileParameter
    {
        public ProfileParameter()
        {
            this.TeklaStructuresProfile = string.Empty;
            this.AnalysisProfile = string.Empty;
        }


        public string TeklaStructuresProfile { get; set; }

        public string AnalysisProfile { get; set; }

    }
}
