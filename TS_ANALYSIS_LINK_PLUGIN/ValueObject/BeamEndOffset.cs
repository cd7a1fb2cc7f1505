/*
 * Holds an ID and six double values, SOX, SOY, SOZ, EOX, EOY and EOZ, each behind a plain getter
 * and setter with no validation; all are 0 until assigned.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class BeamEndOffset
    {
        private int id;
        private double sox;
        private double soy;
        private double soz;
        private double eox;
        private double eoy;
        private double eoz;

        /// <summary>
        /// Nothing in this class checks that ID is unique or ties it to any other object.
        /// </summary>
        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public double SOX
        {
            get { return this.sox; }
            set { this.sox = value; }
        }

        public double SOY
        {
            get { return this.soy; }
            set { this.soy = value; }
        }

        public double SOZ
        {
            get { return this.soz; }
            set { this.soz = value; }
        }

        public double EOX
        {
            get { return this.eox; }
            set { this.eox = value; }
        }

        public double EOY
        {
            get { return this.eoy; }
            set { this.eoy = value; }
        }

        public double EOZ
        {
            get { return this.eoz; }
            set { this.eoz = value; }
        }
    }
}
