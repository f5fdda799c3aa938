/*
 * Reads audit rows over gRPC and converts the reply items into lists of values, returning an empty
 * list when the call fails.
 */
using Grpc.Core;
using GrpcProto;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.Versioning;

namespace Kernel.AppClient
{
	public class AuditClient
	{
		private static Audit.AuditClient _grpcClient;

		public static Audit.AuditClient Client
		{
			get
			{
				// The client is built on first access and reused by later calls until a failed
				// read clears it.
				if (_grpcClient == null)
				{
					_grpcClient = new Audit.AuditClient(GrpcCertificateHelper.CreateGrpcChannel(false));
				}
				return _grpcClient;
			}
		}

		public static List<List<object>> Read(string columns, string filter)
		{
			try
			{
				return ProtobufConverter.ConvertAuditValues(Client.ReadAudit(new ReadAuditRequest
				{
					Columns = columns,
					Filter = filter
				}).Items.ToList());
			}
			catch (Exception e)
			{
				// Dropping the cached client makes the next read open a new channel instead of
				// reusing the one that just failed.
				_grpcClient = null;
				RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Audit, "AuditClient.Read exception:" + e.Message);
				return new List<List<object>>();
			}
		}
	}
}
