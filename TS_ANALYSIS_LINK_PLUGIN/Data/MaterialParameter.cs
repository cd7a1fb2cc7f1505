/*
 * Holds a name, parameter and value as strings, and two instances are equal when all three strings
 * match.
 */
using Tekla.Structures.Model;



namespace TS_ANALYSIS_LINK_PLUGIN.Data
{
    public class MaterialParameter
    {
        public MaterialParameter()
        {
            Name = string.Empty;
            Value = string.Empty;
            Parameter = string.Empty;
        }

        public MaterialParameter(string name, string parameter, string value)
        {
            Name = name;
            Parameter = parameter;
            Value = value;
        }

        public string Name { get; set; }

        public string Parameter { get; set; }

        public string Value { get; set; }


        /// <summary>
        /// Each string is compared with String.Equals, which is ordinal and case-sensitive. A null
        /// Name, Parameter or Value on the argument object throws NullReferenceException. The
        /// parameterless constructor starts all three as empty strings.
        /// </summary>
        public override bool Equals(object materialParameterObject)
        {
            MaterialParameter materialParameter = materialParameterObject as MaterialParameter;
            if(materialParameter==null)
                return false;
            return (materialParameter.Name.Equals(this.Name) && materialParameter.Parameter.Equals(this.Parameter) && materialParameter.Value.Equals(this.Value));
        }

        /// <summary>
        /// Every instance hashes to 1, which stays consistent with Equals even after the settable
        /// properties change; hash sets and dictionaries then compare by Equals against every
        /// entry.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }
    }
}
