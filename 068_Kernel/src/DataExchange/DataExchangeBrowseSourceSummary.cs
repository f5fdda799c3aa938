/*
 * Holds tag counts and the last update time for one browse source, and builds a one-line status
 * text from them.
 */
using System;

namespace Kernel.DataExchange {

public sealed class DataExchangeBrowseSourceSummary {

  public string SourceKey { get; set; } = "";
  public string DisplayName { get; set; } = "";
  public int TagCount { get; set; }
  public int OnlineTagCount { get; set; }
  public int RetainedTagCount { get; set; }
  public DateTime? LastUpdateUtc { get; set; }

  public string StatusText {
    get {
      // Online state depends only on OnlineTagCount, not TagCount; for example DisplayName "Pump"
      // with 5 tags, 2 online and 1 retained gives "Pump: 5 tag(s) online retained".
      string state = (this.OnlineTagCount > 0) ? "online" : "offline";
      string suffix = (this.RetainedTagCount > 0) ? " retained" : "";
      return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                           "{0}: {1} tag(s) {2}{3}",
                           this.DisplayName,
                           this.TagCount,
                           state,
                           suffix);
    } /* Property get StatusText */
  } /* Property StatusText */

} /* Class DataExchangeBrowseSourceSummary */

} /* Namespace Kernel.DataExchange */
