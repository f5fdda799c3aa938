
/*
 * Provides case-insensitive matching of tokens and identifier names, plus two mutable data
 * holders. One holder reports the outcome of a store-and-forward write, with its failover state,
 * local queuing, per-target success and error texts. The other describes a change of failover
 * state, stamped with the UTC time it was created.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.IO.Compression;
using System.Timers;

using ConfigSuite.Internationalization;

using MySqlConnector;

using Npgsql;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        private static bool ContainsToken(string text, string token)
        {
            // This is an invariant-culture, case-insensitive substring test; an empty token always
            // matches because IndexOf returns 0 for it.
            return text.IndexOf(token, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Yields up to three candidate spellings of an identifier, from most to least qualified.
        /// For " [dbo].[Orders] " it yields "[dbo].[Orders]", then "dbo].[Orders" (only the outer
        /// quote and bracket characters are stripped), then "Orders".
        /// </summary>
        private static IEnumerable<string> EnumerateIdentifierSegments(string identifier)
        {
            var trimmedIdentifier = identifier.Trim();
            yield return trimmedIdentifier;

            var lastCandidate = trimmedIdentifier.Trim('[', ']', '"', '`', '\'');
            // The stripped form is skipped when it equals the trimmed form ignoring case, so an
            // unquoted name is not yielded twice.
            if (!lastCandidate.Equals(trimmedIdentifier, StringComparison.InvariantCultureIgnoreCase))
                yield return lastCandidate;

            var separatorIndex = lastCandidate.LastIndexOf('.');
            // A name with no dot, or one ending in a dot such as "Orders.", yields no last
            // segment.
            if (separatorIndex >= 0 && separatorIndex < (lastCandidate.Length - 1))
                yield return lastCandidate.Substring(separatorIndex + 1).Trim('[', ']', '"', '`', '\'');
        }
    }

    public sealed class DatabaseStoreForwardResult
    {
        private DatabaseFailoverState state;
        private bool queuedLocally;
        private bool primarySaved;
        private bool secondarySaved;
        private string primaryError;
        private string secondaryError;

        public DatabaseFailoverState State
        {
            get { return state; }
            set { state = value; }
        }

        public bool QueuedLocally
        {
            get { return queuedLocally; }
            set { queuedLocally = value; }
        }

        public bool PrimarySaved
        {
            get { return primarySaved; }
            set { primarySaved = value; }
        }

        public bool SecondarySaved
        {
            get { return secondarySaved; }
            set { secondarySaved = value; }
        }

        public string PrimaryError
        {
            get { return primaryError; }
            set { primaryError = value; }
        }

        public string SecondaryError
        {
            get { return secondaryError; }
            set { secondaryError = value; }
        }

        /// <summary>
        /// Both error texts start as empty strings rather than null.
        /// </summary>
        public DatabaseStoreForwardResult()
        {
            primaryError = string.Empty;
            secondaryError = string.Empty;
        }
    }

    /// <summary>
    /// Carries one failover transition: the primary connection it concerns, the state before and
    /// after the change, and when the change happened.
    /// </summary>
    public sealed class DatabaseFailoverStateChangedEventArgs : EventArgs
    {
        private string primaryConnection;
        private DatabaseFailoverState previousState;
        private DatabaseFailoverState currentState;
        private DateTime occurredAtUtc;

        public string PrimaryConnection
        {
            get { return primaryConnection; }
            set { primaryConnection = value; }
        }

        public DatabaseFailoverState PreviousState
        {
            get { return previousState; }
            set { previousState = value; }
        }

        public DatabaseFailoverState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public DateTime OccurredAtUtc
        {
            get { return occurredAtUtc; }
            set { occurredAtUtc = value; }
        }

        public DatabaseFailoverStateChangedEventArgs()
        {
            primaryConnection = string.Empty;
            // The timestamp is taken in UTC at construction, and the setter can overwrite it
            // later.
            occurredAtUtc = DateTime.UtcNow;
        }
    }
}
