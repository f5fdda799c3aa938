using System;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
    }
}
