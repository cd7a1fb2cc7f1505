/*
 * Value object holding length and force unit codes, which start at LengthUM.LENGTH_UNIT_M and
 * ForceUM.FORCE_UNIT_KN. It also holds a temperature unit string and two multipliers that start at
 * 1.
 */
using TS_ANALYSIS_LINK_PLUGIN.Model;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Unit
    {
        private int lengthUnit = LengthUM.LENGTH_UNIT_M;
        private int forceUnit = ForceUM.FORCE_UNIT_KN;
        private string tempUnit = string.Empty; 
        /// <summary>
        /// Multipliers of 1 leave values unchanged. Nothing here ties them to the unit codes, so
        /// changing a code does not update its multiplier.
        /// </summary>
        private double lengthUnitMultiplier = 1; 
        private double forceUnitMultiplier = 1;

        public int LengthUnit
        {
            get { return lengthUnit; }
            set { lengthUnit = value; }
        }

        public int ForceUnit
        {
            get { return forceUnit; }
            set { forceUnit = value; }
        }

        public string TempUnit
        {
            get { return tempUnit; }
            set { tempUnit = value; }
        }

        public double LengthUnitMultiplier
        {
            get { return lengthUnitMultiplier; }
            set { lengthUnitMultiplier = value; }
        }

        public double ForceUnitMultiplier
        {
            get { return forceUnitMultiplier; }
            set { forceUnitMultiplier = value; }
        }

        /// <summary>
        /// Emits the two unit codes, the fixed text BTU and the temperature unit, separated by
        /// tabs; the multipliers are left out.
        /// </summary>
        public override string ToString()
        {
            return lengthUnit + ",\t" + forceUnit + ",\t" + "BTU" + ",\t" + tempUnit;
        }
    }
}
