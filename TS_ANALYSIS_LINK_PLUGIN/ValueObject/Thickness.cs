/*
 * Value object for a plate thickness: an id and a value set at construction, an offset flag with
 * its offset value, and an integer material id.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Thickness
    {
        private double value = 0;
        private int id = 0;
        private bool offset = false;
        private double offsetValue = 0;
        /// <summary>
        /// Stored as an integer id, not a Material object; it is 0 until set.
        /// </summary>
        private int materialId;

        public Thickness(int id, double value)
        {
            this.id = id;
            this.value = value;
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// In the getter, value is the field. In the setter, the implicit value parameter hides the
        /// field, so this.value is needed.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public double OffsetValue
        {
            get { return offsetValue; }
            set { offsetValue = value; }
        }

        public int MaterialId
        {
            get { return materialId; }
            set { materialId = value; }
        }
    }
}
