/*
 * Holds six settable level names, Enterprise through Asset, each defaulting to the same text as
 * its property name.
 */
namespace Kernel.DataExchange
{
    public sealed class Bellatro95NamespaceTemplate
    {
        public string Enterprise { get; set; } = "Enterprise";
        public string Site { get; set; } = "Site";
        public string Area { get; set; } = "Area";
        public string Line { get; set; } = "Line";
        public string Cell { get; set; } = "Cell";
        public string Asset { get; set; } = "Asset";
    }
}
