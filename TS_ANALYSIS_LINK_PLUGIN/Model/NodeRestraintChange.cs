/*
 * Immutable pair holding a result Node and its original Node, both set once by the constructor.
 */
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;

namespace TS_ANALYSIS_LINK_PLUGIN.Model
{
    public class NodeRestraintChange
    {
        public NodeRestraintChange(Node resultNode, Node originalNode)
        {
            ResultNode = resultNode;
            OriginalNode = originalNode;
        }

        public Node ResultNode { get; private set; }
        public Node OriginalNode { get; private set; }
    }
}
