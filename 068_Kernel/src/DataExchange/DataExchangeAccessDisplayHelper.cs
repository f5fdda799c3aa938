/*
 * Turns a publish access value into display text: ReadWrite shows as "Read/Write" and every other
 * value as "Read".
 */
namespace Kernel.DataExchange {

using ServiceCommonTypes.DataExchange;

public abstract class DataExchangeAccessDisplayHelper {

  public static string Format(PublishAccess access) {
    return (access == PublishAccess.ReadWrite) ? "Read/Write" : "Read";
  } /* Method Format */

} /* Class DataExchangeAccessDisplayHelper */

} /* Namespace Kernel.DataExchange */
