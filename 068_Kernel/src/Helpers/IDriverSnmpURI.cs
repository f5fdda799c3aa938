/*
 * SNMP driver address: version, trap flag and type, trap type and OID.
 */
namespace Kernel.Helpers
{
    public interface IDriverSnmpURI : ICommURI
    {
        string Version { get; set; }
        bool Trap { get; set; }
        string Type { get; set; }
        string TypeTrap { get; set; }
        string Oid { get; set; }
    }
}
