namespace Kernel.Logic
{
    /// <summary>
    /// Raised by LogicalCompiler.Load with the instance created from the compiled class.
    /// </summary>
    public delegate void ClassLoadDelegate(object compiledObject);

    /// <summary>
    /// Post-processing hook of a parsed line: receives the converted line and returns it, changed
    /// or not.
    /// </summary>
    public delegate string ParseLineHandler(string expr);
}
