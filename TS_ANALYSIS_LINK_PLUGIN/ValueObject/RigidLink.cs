/*
 * Value object joining two nodes by a rigid link. It holds references to the start and end Node
 * objects plus an ID.
 */
namespace TS_ANALYSIS_LINK_PLUGIN.ValueObject
{
    public class RigidLink
    {
        private int id = 0;
        private Node startNode;
        private Node endNode;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public Node StartNode
        {
            get { return startNode; }
            set { startNode = value; }
        }
        public Node EndNode
        {
            get { return endNode; }
            set { endNode = value; }
        }
    }
}
