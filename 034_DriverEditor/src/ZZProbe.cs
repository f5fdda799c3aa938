// TEMPORARY PROBE (edb) - not part of the build
namespace DatabaseEditor { public class DBEditor { } public class DBDocument { } }
namespace OPCDAClientEditor { public class OPCDAEditor { } public class OPCDADocument { } }
namespace OPCUAClientEditor { public class OPCUAEditor { } public class OPCUADocument { } }
