using SvDriverStructuresHelper;

namespace SvDrivers
{
    public partial class Runtime
    {
    }
}
