/*
 * Data-contract type named OPCHDAProperties whose members all come from AbstractOPCHDA.
 */
using System.Runtime.Serialization;

namespace OPCHDAClientEditor.OPCHDAKernel
{
    [DataContract(Namespace="OPCHDAClientEditor.OPCHDAKernel", Name = "OPCHDAProperties")]
    public class OPCHDAProperties : AbstractOPCHDA, IOPCHDA, Kernel.Tag.IReferencedObject
    {   
        public OPCHDAProperties() : base()
        {}
    }
}
