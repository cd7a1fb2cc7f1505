/*
 * Parses thickness rows from a comma-separated result file into Thickness objects for the shared
 * parser. ReadThicknessSection stores each row's fields under its integer id, and BuildThickness
 * later turns qualifying stored rows into thicknesses added to the result model.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model.Parser
{
    public class MidasResultFileParser : ResultFileParser
    {
        public MidasResultFileParser(ModelHandler modelHandler)
            : base(modelHandler)
        { }

        protected override void ReadThicknessSection(string line)
        {
            string[] chunks = line.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

            // Rows with five or more fields are stored; the first field must parse as an integer,
            // or Convert throws FormatException.
            if (chunks.Length > 4)
            {
                int id = System.Convert.ToInt32(chunks[0].Trim());
                thicknessHash.Add(id, chunks);
            }
        }

        protected override void BuildThickness()
        {
            foreach (System.Collections.Generic.KeyValuePair<int, string[]> keyValuePair in thicknessHash)
            {
                // Only rows with at least six fields whose second field is VALUE are built, so a
                // stored five-field row is skipped here.
                if (keyValuePair.Value.Length > 5)
                {
                    string sectionTypeKey = keyValuePair.Value[1].Trim();
                    if (sectionTypeKey == "VALUE")
                    {
                        double tVal = System.Convert.ToDouble(keyValuePair.Value[4].Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        Thickness th = new Thickness(keyValuePair.Key, tVal * lengthMultiplier);

                        if (keyValuePair.Value.Length >= 9)
                        {
                            // An offset is taken only when the seventh field is YES, in any letter
                            // case, and the eighth field is exactly 1; an unparseable ninth field
                            // gives an offset of 0.
                            if (keyValuePair.Value[6].Trim(" \t".ToCharArray()).ToUpper() == "YES" && keyValuePair.Value[7].Trim(" \t".ToCharArray()) == "1")
                            {
                                th.Offset = true;
                                double offset = 0;
                                try
                                {
                                    offset = System.Convert.ToDouble(keyValuePair.Value[8].Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                }
                                catch (System.FormatException)
                                {
                                    offset = 0;
                                }
                                th.OffsetValue = offset * lengthMultiplier;

                            }
                        }

                        resultModel.AddThickness(th);
                    }
                }
            }
        }
    }
}
