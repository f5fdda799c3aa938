/*
 * Lazily builds one shared gRPC Services client and uses it to ask for a service to be started by
 * name. A failed call or Close drops the cached client, so the next access builds a new channel.
 */
using Kernel.Helpers;
using GrpcProto.Protos;
using System;

namespace Kernel.AppClient
{
    /// <summary>
    /// Клиент для запуска сервиса
    /// </summary>
    public abstract class RunServiceClientHelper
    {
        private static Services.ServicesClient? client;
        /// <summary>
        /// Клиент класса
        /// </summary>
        public static Services.ServicesClient Client
        {
            get
            {
                // Runs on first access and after any reset.
                if (client == null)
                    client = new Services.ServicesClient(GrpcCertificateHelper.CreateGrpcChannel(false));

                return client!;
            }
        }

        /// <summary>
        /// Запуск сервиса
        /// </summary>
        /// <param name="sServiceName">Имя сервиса</param>
        public static void RunServiceClient(string sServiceName)
        {
            if (Client is null)
                return;

            try
            {
                // The deadline is 60 * 1000 ms, which is 60 seconds from the current UTC time. The
                // reply is discarded.
                Client!.RunService(new RunServiceRequest() { SServiceName = sServiceName },
                    deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
            }
            catch (System.Exception e)
            {
                // Resetting makes the next call build a fresh client. The error is logged, not
                // rethrown.
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "RunServiceClientHelper.RunServiceClient");
            }
        }

        /// <summary>
        /// Закрыть соединение
        /// </summary>
        public static void Close()
        {
            // Only drops the reference; the getter recreates it on demand.
            client = null;
        }
    }
}
