/*
 * Midas variant of the result-file exporter. It inherits everything from the base exporter and
 * replaces only the plate thickness section. That section is one tab-separated *THICKNESS row per
 * entry in the inherited plateThickness map. Each thickness value is converted with the model's
 * length multiplier.
 */
using System;
using System.Collections.Generic;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.Exporter
{
    public class MidasResultFileExporter : ResultFileExporter
    {
        public MidasResultFileExporter(ModelHandler modelHandler) : base(modelHandler)
        {

        }

        protected override string PrintPlateThickness()
        {
            string thickness = string.Empty;

            // The multiplier converts the model's length unit for export. It scales only the
            // thickness value; the offset value below is written as stored.
            double lengthMultiplier = modelHandler.GetLengthMultiplierForExport(modelHandler.ActualModel.GetLengthUM());

            //*THICKNESS
            //	1,	VALUE, 1	,YES	, 0.025		 , 0 		,NO	,0	,0
            //	2,	VALUE, 2	,YES	, 0.025		 , 0 		,YES ,1 , -0.0125
            bool started = true;     
            foreach (KeyValuePair<int, ValueObject.Thickness> item in this.plateThickness)
            {
                string stringToAdd = string.Empty;
                int thicknessId = item.Key;
                double thicknessValue = item.Value.Value;

                // The header goes out only before the first row, so an empty map yields an empty
                // string rather than a bare header.
                if (started)
                {
                    thickness += "*THICKNESS";
                    thickness += Environment.NewLine;
                    started = false;
                }

                stringToAdd += '\t';
                stringToAdd += thicknessId.ToString();
                stringToAdd += ",\tVALUE";
                stringToAdd += ",\t";
                stringToAdd += thicknessId.ToString();
                stringToAdd += ",\tYES";
                stringToAdd += ",\t";
                stringToAdd += Util.Utils.Format(thicknessValue * lengthMultiplier);
                stringToAdd += ",\t0";

                // Offset plates get YES, 1 and the offset value; other plates get NO, 0, 0, so
                // every row has the same number of columns.
                if (item.Value.Offset)
                {
                    stringToAdd += ",\tYES";
                    stringToAdd += ",\t1";
                    stringToAdd += ",\t" + Util.Utils.Format(item.Value.OffsetValue);
                }
                else
                {
                    stringToAdd += ",\tNO";
                    stringToAdd += ",\t0";
                    stringToAdd += ",\t0";
                }

                stringToAdd += Environment.NewLine;
                thickness += stringToAdd;
            }
            return thickness;
        }
    }
}
