// Stand-in for SvOpcHDA.Runtime, the COM OPC HDA bridge that 043's OpcHdaDllHelper reaches by reflection for the OPC
// HDA client engine (041 OpcHdaClient) and the OPC HDA editor (043 OPCHDAView, OPCHDAWrapper): Connect, Disconnect,
// IsConnected, GetItemHandles, ReadRaw(Async), ReadProcessed(Async), InsertReplace(Async), Browse, DisposeBrowse,
// GetAggregatesIndex, GetServers, CheckItemTypeImplemented and DataChangedEvent. There is no COM OPC HDA server here: a
// server (by name, on this machine) keeps the history of its items in memory in the process, each value with its
// timestamp and quality; an item exists once a client asks for its handle; InsertReplace stores values (replacing one
// of the same timestamp), the reads give back those of a time range, raw or per resample interval through an
// aggregate. Results come as the helper unpacks them ({return code, ...}; each item's history as {values, timestamps,
// qualities}); the asynchronous reads answer through DataChangedEvent with the caller's transaction id. A server on
// another host is unreachable.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SvOpcHDA
{
    public delegate void DataChangedEventHandler(int transactionID, object[] hdaValues);

    public class Runtime
    {
        private const int S_OK = 0;
        private const int S_FALSE = 1;
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        private const int QualityGood = 192;
        private const int QualityBad = 0;

        // The aggregates by index, in the order of the editor's item types (Kernel's EnumItemType, Raw's place being no
        // aggregate), and those this server computes.
        private static readonly string[] AggregateNames =
        {
            "NoAggregate", "Interpolative", "Total", "Average", "TimeAverage", "Count", "StDev", "MinimumActualTime",
            "Minimum", "MaximumActualTime", "Maximum", "Start", "End", "Delta", "RegSlope", "RegConst", "RegDev",
            "Variance", "Range", "DurationGood", "DurationBad", "PercentGood", "PercentBad", "WorstQuality", "Annotations"
        };
        private static readonly HashSet<string> Computed = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Interpolative", "Average", "Count", "StDev", "MinimumActualTime", "Minimum", "MaximumActualTime", "Maximum",
            "Start", "End", "Delta", "Variance", "Range"
        };

        private sealed class Sample
        {
            public object Value;
            public int Quality;
        }

        // Server name -> item id -> history by UTC time (the servers of the process).
        private static readonly Dictionary<string, Dictionary<string, SortedList<DateTime, Sample>>> s_servers =
            new Dictionary<string, Dictionary<string, SortedList<DateTime, Sample>>>(StringComparer.OrdinalIgnoreCase);

        private Dictionary<string, SortedList<DateTime, Sample>> server;
        private readonly Dictionary<int, string> handles = new Dictionary<int, string>();
        private int nextHandle = 1;
        private int nextCancelId;

        public event DataChangedEventHandler DataChangedEvent;

        /// <summary>"" when connected, else the error text.</summary>
        public string Connect(string remotePC, string serverName)
        {
            if (string.IsNullOrEmpty(serverName))
                return "No OPC HDA server named";
            if (!string.IsNullOrEmpty(remotePC) && !IsLoopback(remotePC.TrimStart('\\')))
                return string.Format("The OPC HDA server {0} on {1} is not reachable", serverName, remotePC);

            lock (s_servers)
            {
                if (!s_servers.TryGetValue(serverName, out server))
                {
                    server = new Dictionary<string, SortedList<DateTime, Sample>>(StringComparer.OrdinalIgnoreCase);
                    s_servers.Add(serverName, server);
                }
            }
            return string.Empty;
        }

        public bool Disconnect()
        {
            lock (s_servers)
            {
                handles.Clear();
                server = null;
            }
            return true;
        }

        public bool IsConnected()
        {
            return server != null;
        }

        /// <summary>{code, server handles, errors} of the items (created on the server when new).</summary>
        public object[] GetItemHandles(string[] items, int[] clientHandles)
        {
            lock (s_servers)
            {
                if (server == null || items == null)
                    return new object[] { E_FAIL, null, null };

                int[] serverHandles = new int[items.Length];
                int[] errors = new int[items.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    string id = items[i];
                    if (string.IsNullOrEmpty(id))
                    {
                        errors[i] = E_INVALIDARG;
                        continue;
                    }
                    if (!server.ContainsKey(id))
                        server.Add(id, new SortedList<DateTime, Sample>());
                    int handle = handles.FirstOrDefault(h => string.Equals(h.Value, id, StringComparison.OrdinalIgnoreCase)).Key;
                    if (handle == 0)
                        handles.Add(handle = nextHandle++, id);
                    serverHandles[i] = handle;
                }
                return new object[] { Code(errors), serverHandles, errors };
            }
        }

        /// <summary>{code, values per item, errors}: the values between the two times (both included; a start after the
        /// end reads backwards), at most numValues of them (0: all), with the values bounding the range when asked.</summary>
        public object[] ReadRaw(DateTime? startTime, DateTime? endTime, int numValues, bool bounds, int[] serverHandles)
        {
            return Read(serverHandles, (history, i) => Raw(history, startTime, endTime, numValues, bounds));
        }

        /// <summary>{code, cancel id, errors}; the values come through DataChangedEvent.</summary>
        public object[] ReadRawAsync(int transactionID, DateTime? startTime, DateTime? endTime, int numValues, bool bounds, int[] serverHandles)
        {
            return Answer(transactionID, ReadRaw(startTime, endTime, numValues, bounds, serverHandles));
        }

        /// <summary>{code, values per item, errors}: one value per resample interval of the range (the whole range when
        /// the interval is zero), computed by the item's aggregate (one index per server handle).</summary>
        public object[] ReadProcessed(DateTime? startTime, DateTime? endTime, TimeSpan resampleInterval, int[] serverHandles, int[] aggregates)
        {
            return Read(serverHandles, (history, i) =>
            {
                int aggregate = aggregates != null && aggregates.Length > i ? aggregates[i] : -1;
                if (aggregate < 0 || aggregate >= AggregateNames.Length || !Computed.Contains(AggregateNames[aggregate]))
                    return null;
                return Processed(history, startTime, endTime, resampleInterval, AggregateNames[aggregate]);
            });
        }

        /// <summary>{code, cancel id, errors}; the values come through DataChangedEvent.</summary>
        public object[] ReadProcessedAsync(int transactionID, DateTime? startTime, DateTime? endTime, TimeSpan resampleInterval, int[] serverHandles, int[] aggregates)
        {
            return Answer(transactionID, ReadProcessed(startTime, endTime, resampleInterval, serverHandles, aggregates));
        }

        /// <summary>{code, errors}: each value stored in its item's history at its timestamp.</summary>
        public object[] InsertReplace(int[] serverHandles, DateTime[] timeStamps, object[] dataValues, int[] qualities)
        {
            lock (s_servers)
            {
                if (server == null || serverHandles == null || timeStamps == null || dataValues == null)
                    return new object[] { E_FAIL, null };

                int[] errors = new int[serverHandles.Length];
                for (int i = 0; i < serverHandles.Length; i++)
                {
                    SortedList<DateTime, Sample> history;
                    if (!TryHistory(serverHandles[i], out history) || i >= timeStamps.Length || i >= dataValues.Length)
                    {
                        errors[i] = E_INVALIDARG;
                        continue;
                    }
                    history[timeStamps[i].ToUniversalTime()] = new Sample
                    {
                        Value = dataValues[i],
                        Quality = qualities != null && qualities.Length > i ? qualities[i] : QualityGood
                    };
                }
                return new object[] { Code(errors), errors };
            }
        }

        /// <summary>{code, cancel id, errors}: the values are stored at once.</summary>
        public object[] InsertReplaceAsync(int transactionID, int[] serverHandles, DateTime[] timeStamps, object[] dataValues, int[] qualities)
        {
            object[] result = InsertReplace(serverHandles, timeStamps, dataValues, qualities);
            return new object[] { result[0], (int)result[0] == E_FAIL ? -1 : Interlocked.Increment(ref nextCancelId), result[1] };
        }

        /// <summary>Fills the editor's tree (a WinForms TreeView, reached late-bound) with the server's items, a node per
        /// dotted part of an id, the id so far in each node's Tag; null when not connected.</summary>
        public object Browse(object treeView)
        {
            List<string> ids;
            lock (s_servers)
            {
                if (server == null || treeView == null)
                    return null;
                ids = server.Keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase).ToList();
            }

            dynamic tree = treeView;
            tree.Nodes.Clear();
            foreach (string id in ids)
            {
                dynamic nodes = tree.Nodes;
                string path = string.Empty;
                foreach (string part in id.Split('.'))
                {
                    path = path.Length == 0 ? part : path + "." + part;
                    dynamic node = null;
                    foreach (dynamic child in nodes)
                        if (child.Text == part)
                            node = child;
                    if (node == null)
                    {
                        node = nodes.Add(part);
                        node.Tag = path;
                    }
                    nodes = node.Nodes;
                }
            }
            return treeView;
        }

        /// <summary>Browse keeps nothing: nothing to release.</summary>
        public void DisposeBrowse()
        {
        }

        /// <summary>The aggregate's index, -1 when unknown.</summary>
        public int GetAggregatesIndex(string name)
        {
            return Array.FindIndex(AggregateNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The servers of this machine (those of the process); none on another host.</summary>
        public string[] GetServers(string hostName)
        {
            if (!string.IsNullOrEmpty(hostName) && !IsLoopback(hostName.TrimStart('\\')))
                return new string[0];
            lock (s_servers)
            {
                return s_servers.Keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase).ToArray();
            }
        }

        /// <summary>True for Raw and the aggregates this server computes.</summary>
        public bool CheckItemTypeImplemented(object itemValue)
        {
            string type = itemValue == null ? null : itemValue.ToString();
            return string.Equals(type, "Raw", StringComparison.OrdinalIgnoreCase) || (type != null && Computed.Contains(type));
        }

        // {code, values per item, errors}; an item whose handle is unknown or whose values can't be computed gets an error.
        private object[] Read(int[] serverHandles, Func<SortedList<DateTime, Sample>, int, object[]> values)
        {
            lock (s_servers)
            {
                if (server == null || serverHandles == null)
                    return new object[] { E_FAIL, null, null };

                object[] itemValues = new object[serverHandles.Length];
                int[] errors = new int[serverHandles.Length];
                for (int i = 0; i < serverHandles.Length; i++)
                {
                    SortedList<DateTime, Sample> history;
                    if (!TryHistory(serverHandles[i], out history))
                        errors[i] = E_INVALIDARG;
                    else if ((itemValues[i] = values(history, i)) == null)
                        errors[i] = E_NOTIMPL;
                }
                return new object[] { Code(errors), itemValues, errors };
            }
        }

        // The answer of an asynchronous read; its values follow through DataChangedEvent when an item has some.
        private object[] Answer(int transactionID, object[] result)
        {
            if ((int)result[0] == E_FAIL)
                return new object[] { E_FAIL, -1, null };
            object[] itemValues = (object[])result[1];
            if (((int[])result[2]).Any(e => e == 0))
                Task.Run(() => DataChangedEvent?.Invoke(transactionID, itemValues));
            return new object[] { result[0], Interlocked.Increment(ref nextCancelId), result[2] };
        }

        private bool TryHistory(int handle, out SortedList<DateTime, Sample> history)
        {
            string id;
            history = null;
            return handles.TryGetValue(handle, out id) && server.TryGetValue(id, out history);
        }

        private static object[] Raw(SortedList<DateTime, Sample> history, DateTime? startTime, DateTime? endTime, int numValues, bool bounds)
        {
            DateTime from = startTime.HasValue ? startTime.Value.ToUniversalTime() : DateTime.MinValue;
            DateTime to = endTime.HasValue ? endTime.Value.ToUniversalTime() : DateTime.MaxValue;
            bool backwards = from > to;
            if (backwards)
            {
                DateTime swap = from;
                from = to;
                to = swap;
            }

            List<KeyValuePair<DateTime, Sample>> values = history.Where(p => p.Key >= from && p.Key <= to).ToList();
            if (bounds && !history.ContainsKey(from))
            {
                KeyValuePair<DateTime, Sample> before = history.LastOrDefault(p => p.Key < from);
                if (before.Value != null)
                    values.Insert(0, before);
            }
            if (bounds && !history.ContainsKey(to))
            {
                KeyValuePair<DateTime, Sample> after = history.FirstOrDefault(p => p.Key > to);
                if (after.Value != null)
                    values.Add(after);
            }
            if (backwards)
                values.Reverse();
            if (numValues > 0 && values.Count > numValues)
                values = values.Take(numValues).ToList();

            return new object[]
            {
                values.Select(p => p.Value.Value).ToArray(),
                values.Select(p => p.Key).ToArray(),
                values.Select(p => p.Value.Quality).ToArray()
            };
        }

        private static object[] Processed(SortedList<DateTime, Sample> history, DateTime? startTime, DateTime? endTime, TimeSpan interval, string aggregate)
        {
            DateTime from = startTime.HasValue ? startTime.Value.ToUniversalTime() : (history.Count > 0 ? history.Keys[0] : DateTime.UtcNow);
            DateTime to = endTime.HasValue ? endTime.Value.ToUniversalTime() : DateTime.UtcNow;
            if (from > to)
            {
                DateTime swap = from;
                from = to;
                to = swap;
            }
            TimeSpan step = interval > TimeSpan.Zero ? interval : to - from;

            List<object> values = new List<object>();
            List<DateTime> times = new List<DateTime>();
            List<int> qualities = new List<int>();
            DateTime start = from;
            do
            {
                DateTime end = step > TimeSpan.Zero && to - start > step ? start + step : to;
                bool last = end == to;
                List<KeyValuePair<DateTime, Sample>> raw = history.Where(p => p.Key >= start && (last ? p.Key <= end : p.Key < end)).ToList();
                List<KeyValuePair<DateTime, double>> numbers = raw.Where(p => IsNumber(p.Value.Value))
                    .Select(p => new KeyValuePair<DateTime, double>(p.Key, Convert.ToDouble(p.Value.Value))).ToList();
                object value = null;
                DateTime time = start;
                int quality = QualityGood;
                switch (aggregate)
                {
                    case "Interpolative":
                        value = Interpolate(history, start);
                        break;
                    case "Count":
                        value = raw.Count;
                        break;
                    case "Start":
                    case "End":
                        if (raw.Count > 0)
                        {
                            Sample sample = (aggregate == "Start" ? raw[0] : raw[raw.Count - 1]).Value;
                            value = sample.Value;
                            quality = sample.Quality;
                        }
                        break;
                    case "Minimum":
                    case "MinimumActualTime":
                    case "Maximum":
                    case "MaximumActualTime":
                        if (numbers.Count > 0)
                        {
                            KeyValuePair<DateTime, double> found = aggregate.StartsWith("Min")
                                ? numbers.OrderBy(n => n.Value).First()
                                : numbers.OrderByDescending(n => n.Value).First();
                            value = found.Value;
                            if (aggregate.EndsWith("ActualTime"))
                                time = found.Key;
                        }
                        break;
                    case "Average":
                        if (numbers.Count > 0)
                            value = numbers.Average(n => n.Value);
                        break;
                    case "Delta":
                        if (numbers.Count > 0)
                            value = numbers[numbers.Count - 1].Value - numbers[0].Value;
                        break;
                    case "Range":
                        if (numbers.Count > 0)
                            value = numbers.Max(n => n.Value) - numbers.Min(n => n.Value);
                        break;
                    case "Variance":
                    case "StDev":
                        if (numbers.Count > 1)
                        {
                            double mean = numbers.Average(n => n.Value);
                            double variance = numbers.Sum(n => (n.Value - mean) * (n.Value - mean)) / (numbers.Count - 1);
                            value = aggregate == "Variance" ? variance : Math.Sqrt(variance);
                        }
                        break;
                }
                values.Add(value);
                times.Add(time);
                qualities.Add(value == null ? QualityBad : quality);
                start = end;
            }
            while (start < to);

            return new object[] { values.ToArray(), times.ToArray(), qualities.ToArray() };
        }

        // The value at a time: stored there, or linear between the values around it (the one before when not numbers).
        private static object Interpolate(SortedList<DateTime, Sample> history, DateTime at)
        {
            KeyValuePair<DateTime, Sample> before = history.LastOrDefault(p => p.Key <= at);
            if (before.Value == null)
                return null;
            KeyValuePair<DateTime, Sample> after = history.FirstOrDefault(p => p.Key > at);
            if (before.Key == at || after.Value == null || !IsNumber(before.Value.Value) || !IsNumber(after.Value.Value))
                return before.Value.Value;
            double a = Convert.ToDouble(before.Value.Value);
            double b = Convert.ToDouble(after.Value.Value);
            return a + (b - a) * (at - before.Key).Ticks / (after.Key - before.Key).Ticks;
        }

        private static bool IsNumber(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        private static int Code(int[] errors)
        {
            return errors.Any(e => e != 0) ? S_FALSE : S_OK;
        }

        private static bool IsLoopback(string host)
        {
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;
            System.Net.IPAddress address;
            return System.Net.IPAddress.TryParse(host, out address) && System.Net.IPAddress.IsLoopback(address);
        }
    }
}
