using ConfigSuite;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using GrpcProto.Protos;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
    }
}
