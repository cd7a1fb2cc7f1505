/*
 * Holds one plate's change for a given plate id: the result plate, the CAD plate, and the
 * thickness and material before and after. The before values are taken from the original plate in
 * the constructor, and every value is exposed read-only with no setters.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public class PlateChange
    {
        private int plateId;
        private Plate resultPlate;// 結果反映プレート
        private Plate originalPlate;// Cadプレート
        private Thickness originalThickness;
        private Thickness newThickness;
        private Material originalMaterial;
        private Material newMaterial;

        /// <summary>
        /// originalPlate must not be null, because its Thickness and Material are read here to fill
        /// the original values; plate, newThickness and newMaterial are stored as given, without
        /// checks.
        /// </summary>
        public PlateChange(int plateId, Plate plate, Plate originalPlate, Thickness newThickness, Material newMaterial)
        {
            this.plateId = plateId;
            this.resultPlate = plate;
            this.originalPlate = originalPlate;
            this.originalThickness = originalPlate.Thickness;
            this.originalMaterial = originalPlate.Material;
            this.newThickness = newThickness;
            this.newMaterial = newMaterial;
        }

        public int PlateId
        {
            get { return plateId; }
        }

        public Plate ResultPlate
        {
            get { return resultPlate; }
        }

        public Plate OriginalPlate
        {
            get { return originalPlate; }
        }

        public Thickness OriginalThickness
        {
            get { return originalThickness; }
        }

        public Thickness NewThickness
        {
            get { return newThickness; }
        }

        public Material OriginalMaterial
        {
            get { return originalMaterial; }
        }

        public Material NewMaterial
        {
            get { return newMaterial; }
        }
    }
}
