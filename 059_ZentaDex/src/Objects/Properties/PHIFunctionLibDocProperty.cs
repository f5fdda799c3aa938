namespace ZentaDex.Objects.Properties
{
    using AvalonDock;
    using ConfigSuite.AttributeHelper;
    using ConfigSuite.Internationalization;

    /// <summary>
    /// Class PHIFunctionLibDocProperty.
    /// Implements the <see cref="AvalonDock.GenericDocProperty" />
    /// </summary>
    /// <seealso cref="AvalonDock.GenericDocProperty" />
    [AttributeDisplayName("DisplayName_PHIFunctionLibDocument")]
    public class PHIFunctionLibDocProperty : GenericDocProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PHIFunctionLibDocProperty" /> class.
        /// </summary>
        /// <param name="doc">The document.</param>
        public PHIFunctionLibDocProperty(ZentaDexDocument doc) : base(doc)
        {
        }
    }
}
