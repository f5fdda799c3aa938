/*
 * Carries an immutable pair of a node identifier and a boolean flag, both set once by the
 * constructor and exposed only through read-only properties.
 */
namespace LibUA.Core
{
    public class DeleteNodesItem
    {
		readonly private NodeId nodeId;
		readonly private bool deleteTargetReferences;
        public NodeId NodeId
        {
            get
            {
                return nodeId;
            }
        }

        public bool DeleteTargetReferences
        {
            get
            {
                return deleteTargetReferences;
            }
        }

        /// <summary>
        /// Arguments are stored as given with no validation, so a null nodeId is kept and later
        /// returned by NodeId.
        /// </summary>
        public DeleteNodesItem(NodeId nodeId, bool deleteTargetReferences)
        {
			this.nodeId = nodeId;
			this.deleteTargetReferences = deleteTargetReferences;
        }
    }
}
