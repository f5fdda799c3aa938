/*
 * Reads audit rows over gRPC through a lazily created static client that all calls share. On any
 * failure it logs the error, drops the cached client so the next call builds a fresh channel, and
 * returns an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using ConfigSuite;
using GrpcProto.Protos;
using Kernel.Helpers;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.AppClient
{
    public class AuditClient
    {
        #region static
        /// <summary>
        /// Read audit values using a filter if it is necessary.
        /// </summary>
        /// <param name="columns">Columns with separator ';'</param>
        /// <param name="filter">Filter to read audit with json format</param>
        public static List<List<object>> Read(string columns, string filter)
        {
            try
            {
                // The reply items are spread into a list before conversion, giving one inner list
                // of values per audit row.
                return ProtobufConverter.ConvertAuditValues([.. Client.ReadAudit(new ReadAuditRequest() { Columns = columns, Filter = filter }).Items]);
            }
            catch (Exception ex)
            {
                // Clearing the field makes the Client getter create a new channel on the next read
                // rather than reuse the failed one.
                s_client = null;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Audit, "AuditClient.Read exception:" + ex.Message);
                return [];
            }
        }

        static GrpcProto.Protos.Audit.AuditClient s_client;
        public static GrpcProto.Protos.Audit.AuditClient Client
        {
            get
            {
                if (s_client == null)
                {
                    // Reached on first use, or after Read has cleared the field following an
                    // error.
                    s_client = new GrpcProto.Protos.Audit.AuditClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                }
            
                return s_client;
            }
        }
        #endregion
    }
}
