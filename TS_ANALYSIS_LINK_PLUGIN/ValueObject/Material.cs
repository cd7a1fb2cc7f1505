/*
 * Value object for a material: its name, an integer category, steel and concrete codes, and four
 * numeric properties. Equality and hashing rest on its ID alone.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class Material
    {
        private int id;
        private string name;
        /// <summary>
        /// A plain integer; nothing here restricts its values.
        /// </summary>
        private int category;
        private string steelMaterialCode;
        private string concreteMaterialCode;
        private double youngModulus;
        private double poissonRatio;
        private double thermalCoefficient;
        private double massDensity;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Category
        {
            get { return category; }
            set { category = value; }
        }
        public string SteelMaterialCode
        {
            get { return steelMaterialCode; }
            set { steelMaterialCode = value; }
        }
        public string ConcreteMaterialCode
        {
            get { return concreteMaterialCode; }
            set { concreteMaterialCode = value; }
        }
        public double YoungModulus
        {
            get { return youngModulus; }
            set { youngModulus = value; }
        }
        public double PoissonRatio
        {
            get { return poissonRatio; }
            set { poissonRatio = value; }
        }
        public double ThermalCoefficient
        {
            get { return thermalCoefficient; }
            set { thermalCoefficient = value; }
        }
        public double MassDensity
        {
            get { return massDensity; }
            set { massDensity = value; }
        }

        /// <summary>
        /// Debug text in which y, p, t and m are the Young modulus, Poisson ratio, thermal
        /// coefficient and mass density. The two material codes are left out.
        /// </summary>
        public override string ToString()
        {
            return "ID: " + id + " Name:" + name + " Category: " + category + " y: " + youngModulus + " p:" + poissonRatio + " t:" + thermalCoefficient + " m:" + massDensity;
        }

        /// <summary>
        /// Only ID counts: two materials with ID 5 are equal even if every other property differs.
        /// A null or non-Material argument is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Material otherMaterial = obj as Material;
            if (otherMaterial == null)
            {
                return false;
            }

            if (id != otherMaterial.ID)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes the ID only, matching Equals, so materials can serve as dictionary keys. Changing
        /// ID after insertion makes the entry unreachable by lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
    }
}
