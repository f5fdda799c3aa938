/*
 * Gathers the outcome counts of an apply step as five settable int properties: a status plus
 * counters of created tags, created parent tags, updated communications and created data types.
 * Nothing here adds up or checks the counts; callers set them directly.
 */
namespace Kernel.Helpers.Drivers
{
    public sealed class TagIntegrationApplyResult
    {
        private int status;

        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        private int createdTags;

        public int CreatedTags
        {
            get
            {
                return createdTags;
            }
            set
            {
                createdTags = value;
            }
        }

        private int createdParentTags;

        public int CreatedParentTags
        {
            get
            {
                return createdParentTags;
            }
            set
            {
                createdParentTags = value;
            }
        }

        private int updatedCommunications;

        public int UpdatedCommunications
        {
            get
            {
                return updatedCommunications;
            }
            set
            {
                updatedCommunications = value;
            }
        }

        private int createdDataTypes;

        public int CreatedDataTypes
        {
            get
            {
                return createdDataTypes;
            }
            set
            {
                createdDataTypes = value;
            }
        }

        /// <summary>
        /// Leaves every value at 0, including Status, unlike the context class, which starts its
        /// own Status at -1.
        /// </summary>
        public TagIntegrationApplyResult()
        {

        }
    }
}
