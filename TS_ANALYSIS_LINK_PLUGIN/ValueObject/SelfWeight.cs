/*
 * Class with a public parameterless constructor and no fields, properties or methods.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class SelfWeight
    {
        public SelfWeight() { }
    }
}
