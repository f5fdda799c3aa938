using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.AppClient
{
    /// <summary>
    /// Classe que contém funções de interação entre o serviço e a History através de RPC.
    /// </summary>
    public abstract class HistoryClientHelper
    {
        /// <summary>
        /// O objeto client para requisições.
        /// </summary>
        private static GrpcProto.Protos.History.HistoryClient client;

        /// <summary>
        /// O client para requisições à History, criado sob demanda.
        /// </summary>
        public static GrpcProto.Protos.History.HistoryClient Client
        {
            get
            {
                // The client is created lazily and recreated after any failed call sets the field
                // to null. The check is not synchronized.
                if (client == null)
                {
                    // The argument false is passed unchanged to
                    // GrpcCertificateHelper.CreateGrpcChannel.
                    client = new GrpcProto.Protos.History.HistoryClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                }

                return client;
            }
        }

        /// <summary>
        /// Nome do mutex que garante que vai viajar somente um histórico de cada vez.
        /// Pode-se adicionar o ID do processo pois só há uma instância dentro de um mesmo programa.
        /// </summary>
        private static readonly string mutexName = "HistoryClientHelper_getTagHistory" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;

        /// <summary>
        /// Método que faz requisição de histórico para os dados da tag passada como parâmetro.
        /// </summary>
        /// <param name="tagName">Nome da tag.</param>
        /// <param name="start">Timestamp para o início do histórico.</param>
        /// <param name="end">Timestamp para o fim do histórico.</param>
        /// <param name="interval">O intervalo de tempo para aquisição de dados do histórico.</param>
        /// <returns>Retorna um objeto HistoryItem[] contendo os dados do histórico solicitado.</returns>
        public static HistoryItem[] getTagHistory(string tagName, DateTime start, DateTime end, long interval)
        {
            Mutex m_EnviaHistorico = null;
            try
            {
                // The mutex is named per process through ProcessGuid, so only calls in the same
                // process serialize on it. It is requested as initially owned, so when createdNew
                // is true this thread already holds it.
                m_EnviaHistorico = new Mutex(true, mutexName, out bool createdNew);

                // When the mutex already existed, the wait is bounded to two seconds. Execution
                // continues after that time whether or not ownership was obtained.
                if (!createdNew)
                {
                    m_EnviaHistorico.WaitOne(2000);
                }

                GrpcProto.Protos.History.HistoryClient hc = Client;

                InitializeGetTagHistoryRequest init = new InitializeGetTagHistoryRequest();
                init.TagName = tagName;
                // The timestamps are converted to UTC because Timestamp.FromDateTime rejects
                // DateTime values whose Kind is not Utc.
                init.Start = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(start.ToUniversalTime());
                init.End = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(end.ToUniversalTime());
                init.Interval = interval;

                // The chunk reads are only started when the service reports that it has prepared
                // the requested history.
                bool init_reply = hc.InitializeGetTagHistory(init).HasInitialized;

                if (init_reply)
                {
                    MemoryStream ms = null;

                    try
                    {
                        ms = new MemoryStream();
                        byte[] fileBytes = null;

                        var response = Client.ReadGetTagHistory(new ReadGetTagHistoryRequest());
                        if (response.FileBytes != null)
                        {
                            fileBytes = response.FileBytes.ToByteArray();
                        }
                        else
                        {
                            // When the first reply carries no bytes, the stream is dropped, so
                            // nothing is deserialized and the method returns null.
                            ms = null;
                        }

                        // Reading continues until the service answers with an empty or absent
                        // chunk. An empty byte array ends the loop just as null does.
                        while (fileBytes != null && fileBytes.Length != 0)
                        {
                            // Each chunk from the service starts with a two-byte big-endian
                            // length, followed by that many payload bytes. For example, a chunk
                            // beginning 0x01 0x2C gives size 256 + 44 = 300, so bytes 2 through
                            // 301 are appended to the stream.
                            int size = (fileBytes[0] << 8);
                            size = size | fileBytes[1];

                            // The two length bytes are skipped, and only the announced payload is
                            // copied. A chunk shorter than size + 2 bytes makes Write throw, which
                            // the inner catch logs before the method returns null.
                            ms.Write(fileBytes, 2, size);
                            response = Client.ReadGetTagHistory(new ReadGetTagHistoryRequest());

                            if (response.FileBytes != null)
                            {
                                fileBytes = response.FileBytes.ToByteArray();
                                continue;
                            }

                            fileBytes = null;
                        }

                        if (ms != null)
                        {
                            // The stream is rewound because writing left its position at the end,
                            // and protobuf-net reads from the current position.
                            ms.Seek(0, SeekOrigin.Begin);
                            // The concatenated payloads together form one protobuf-net serialized
                            // HistoryItem array.
                            HistoryItem[] tagHistory = Serializer.Deserialize<HistoryItem[]>(ms);
                            return tagHistory;
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(MessageSeverity.Error, exc, "HistoryClientHelper.getTagHistory Internal");
                    }
                    finally
                    {
                        // The finalize call runs even after a read or deserialize failure, so the
                        // service can close the transfer it opened in InitializeGetTagHistory. Its
                        // ten-second deadline keeps the cleanup from blocking indefinitely.
                        Client.FinalizeGetTagHistory(new FinalizeGetTagHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000));

                        if (ms != null)
                        {
                            ms.Flush();
                            ms.Close();
                            ms.Dispose();
                            ms = null;
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                // Any failure outside the inner read, including in initialize or finalize,
                // discards the cached client. The next call to Client then builds a new channel.
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.getTagHistory");
                return null;
            }
            finally
            {
                // The mutex is released on every exit path, including returns from inside the try.
                if (m_EnviaHistorico != null)
                {
                    m_EnviaHistorico.ReleaseMutex();
                    m_EnviaHistorico = null;
                }
            }
        }

        /// <summary>
        /// Método que faz requisição de histórico para os dados da tag passada como parâmetro.
        /// </summary>
        /// <param name="tagsName">Nomes das tags.</param>
        /// <param name="start">Timestamp para o início do histórico.</param>
        /// <param name="end">Timestamp para o fim do histórico.</param>
        /// <param name="interval">O intervalo de tempo para aquisição de dados do histórico.</param>
        /// <returns>Retorna um objeto HistoryItem[] contendo os dados do histórico solicitado.</returns>
        public static HistoryItem[] getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval)
        {
            Mutex m_EnviaHistorico = null;

            try
            {
                // This method shares its mutex name with getTagHistory, so single-tag and
                // multi-tag transfers in one process wait on each other.
                m_EnviaHistorico = new Mutex(true, mutexName, out bool createdNew);

                if (!createdNew)
                {
                    m_EnviaHistorico.WaitOne(2000);
                }

                GrpcProto.Protos.History.HistoryClient hc = Client;

                InitializeGetTagsHistoryRequest init = new InitializeGetTagsHistoryRequest();
                // All names are sent in one request, so a single transfer returns the history for
                // every listed tag.
                init.TagsName.Add(tagsName);
                init.Start = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(start.ToUniversalTime());
                init.End = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(end.ToUniversalTime());
                init.Interval = interval;

                bool init_reply = hc.InitializeGetTagsHistory(init).HasInitialized;

                if (init_reply)
                {
                    MemoryStream ms = null;

                    try
                    {
                        ms = new MemoryStream();
                        byte[] fileBytes = null;

                        var response = Client.ReadGetTagsHistory(new ReadGetTagsHistoryRequest());
                        if (response.FileBytes != null)
                        {
                            fileBytes = response.FileBytes.ToByteArray();
                        }
                        else
                        {
                            ms = null;
                        }

                        while (fileBytes != null && fileBytes.Length != 0)
                        {
                            // This uses the same two-byte big-endian length prefix as
                            // getTagHistory. For example, 0x00 0x10 gives a 16-byte payload.
                            int size = (fileBytes[0] << 8);
                            size = size | fileBytes[1];

                            ms.Write(fileBytes, 2, size);
                            response = Client.ReadGetTagsHistory(new ReadGetTagsHistoryRequest());

                            if (response.FileBytes != null)
                            {
                                fileBytes = response.FileBytes.ToByteArray();
                            }
                            else
                            {
                                fileBytes = null;
                            }
                        }

                        if (ms != null)
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            HistoryItem[] tagHistory = Serializer.Deserialize<HistoryItem[]>(ms);
                            return tagHistory;
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(MessageSeverity.Error, exc, "HistoryClientHelper.getTagsHistory Internal");
                    }
                    finally
                    {
                        // This finalize call is given twenty seconds, twice the single-tag case,
                        // and it runs even when reading failed.
                        Client.FinalizeGetTagsHistory(new FinalizeGetTagsHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(20000));

                        if (ms != null)
                        {
                            ms.Flush();
                            ms.Close();
                            ms.Dispose();
                            ms = null;
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                // A failure outside the inner read clears the cached client, so a fresh channel is
                // built on the next use.
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.getTagsHistory");
                return null;
            }
            finally
            {
                if (m_EnviaHistorico != null)
                {
                    m_EnviaHistorico.ReleaseMutex();
                    m_EnviaHistorico = null;
                }
            }
        }

        /// <summary>
        /// Método que faz requisição para a History de carregar os históricos de uma tag de origem em uma tag de destino.
        /// </summary>
        /// <param name="startDate">Dia inicial da carga de histórico</param>
        /// <param name="daysCount">Número de dias para carga</param>
        /// <param name="sourceTagName">Nome da tag de origem para coleta de históricos</param>
        /// <param name="targetTagName">Nome da tag de destino para armazanamento de históricos</param>
        /// <param name="numberOfValues">Número de valores para carga</param>
        public static void LoadHistoryToTag(string startDate, int daysCount, string sourceTagName, string targetTagName, long numberOfValues)
        {
            try
            {
                LoadHistoryToTagRequest request = new LoadHistoryToTagRequest()
                {
                    StartDate = startDate,
                    DaysCount = daysCount,
                    SourceTagName = sourceTagName,
                    TargetTagName = targetTagName,
                    NumberOfValues = numberOfValues
                };
                // The reply is ignored, so the caller cannot tell whether the load succeeded. Only
                // exceptions are logged.
                Client.LoadHistoryToTag(request, deadline: DateTime.UtcNow.AddMilliseconds(10000));
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.LoadHistoryToTag");
            }
            return;
        }

        /// <summary>
        /// Método que faz requisição para a History de retornar a data do primeiro histórico de uma referida tag.
        /// </summary>
        /// <param name="tagName">Nome da Tag para consulta</param>
        /// <returns>Data do primeiro histórico, em horário local</returns>
        public static DateTime GetFirstHistoricDate(string tagName)
        {
            DateTime firstDate = new DateTime();
            try
            {
                GetFirstHistoricDateRequest request = new GetFirstHistoricDateRequest();
                request.TagName = tagName;

                firstDate = DateTime.UtcNow;
                // The deadline is computed from the UtcNow value stored just before. The returned
                // Timestamp converts to a UTC DateTime.
                firstDate = Client.GetFirstHistoricDate(request, deadline: firstDate.AddMilliseconds(10000)).FirstDate.ToDateTime();

                // The date is converted to local time to match the documented return value.
                firstDate = firstDate.ToLocalTime();
            }
            catch (Exception e)
            {
                HistoryClientHelper.client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.GetFirstHistoricDate");
                // On failure the method returns default(DateTime), year 1 at midnight, which
                // callers can test for as a failure.
                firstDate = new DateTime();
            }
            return firstDate;
        }

        /// <summary>
        /// Método que faz requisição para a History criar um novo histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico.</param>
        /// <param name="connectionItem">Nome da conexão que irá religitar um histórico.</param>
        /// <param name="tags">Propriedades.</param>
        /// <returns>Retorna true caso a operação seja realizada com sucesso. False caso ocorra erro durante a execução.</returns>
        public static bool Create(string historyName, string connectionItem, List<string> tags)
        {
            try
            {
                CreateRequest request = new CreateRequest();
                request.HistoryName = historyName;
                request.ConnectionItem = connectionItem;
                // Tags are copied into the repeated field. A null list makes Add throw, and the
                // method then returns false after logging.
                request.Tags.Add(tags);

                return Client.Create(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasCreated;
            }
            catch (Exception ex)
            {
                HistoryClientHelper.client = null;
                Logger.Log(MessageSeverity.Error, ex, "HistoryClientHelper.Create");
                return false;
            }
        }

        /// <summary>
        /// Método que faz requisição para a History deletar um referido histórico.
        /// </summary>
        /// <param name="historyName">Caminho do histórico.</param>
        /// <returns>Retorna true caso a operação seja realizada com sucesso. False caso ocorra erro durante a execução.</returns>
        public static bool Delete(string historyName)
        {
            bool ret = false;
            try
            {
                // A false result from the service and an exception both yield false, so callers
                // cannot tell them apart.
                ret = Client.Delete(new DeleteRequest() { HistoryName = historyName }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasDeleted;
            }
            catch (Exception ex)
            {
                HistoryClientHelper.client = null;
                Logger.Log(MessageSeverity.Error, ex, "HistoryClientHelper.Delete");
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Método que faz requisição para a History enviar a lista de tags de um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico.</param>
        /// <param name="tagNames">Lista de tags a serem enviadas.</param>
        /// <returns>Retorna true caso a operação seja realizada com sucesso. False caso ocorra erro durante a execução.</returns>
        public static bool AppendTags(string historyName, List<string> tagNames)
        {
            try
            {
                AppendTagsRequest request = new AppendTagsRequest();
                request.HistoryName = historyName;
                request.TagNames.Add(tagNames);

                return Client.AppendTags(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasAppended;
            }
            catch (Exception ex)
            {
                HistoryClientHelper.client = null;
                Logger.Log(MessageSeverity.Error, ex, "HistoryClientHelper.AppendTags");
                return false;
            }
        }

        /// <summary>
        /// Método que faz requisição para a History remover a lista de tags de um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico.</param>
        /// <param name="tagNames">Lista de tags a serem removidas.</param>
        /// <returns>Retorna true caso a operação seja realizada com sucesso. False caso ocorra erro durante a execução.</returns>
        public static bool RemoveTags(string historyName, List<string> tagNames)
        {
            try
            {
                RemoveTagsRequest request = new RemoveTagsRequest();
                request.HistoryName = historyName;
                request.TagNames.Add(tagNames);

                return Client.RemoveTags(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasRemoved;
            }
            catch (Exception ex)
            {
                HistoryClientHelper.client = null;
                Logger.Log(MessageSeverity.Error, ex, "HistoryClientHelper.RemoveTags");
                return false;
            }
        }

        /// <summary>
        /// Método que faz requisição para a History atualizar a lista de tags e seus deadbands.
        /// </summary>
        /// <param name="historyName">Nome do histórico.</param>
        /// <param name="tags">Tags e seus respectivos deadbands.</param>
        /// <returns>Retorna true caso a operação seja realizada com sucesso. False caso ocorra erro durante a execução.</returns>
        public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
        {
            try
            {
                // The name-to-deadband map is converted into proto entries before the request is
                // built, since the request holds a repeated message field rather than a map.
                List<TagDeadbandProto> tagsProto = ProtobufConverter.ConvertToListTagDeadbandProto(tags);

                UpdateTagsDeadbandRequest request = new UpdateTagsDeadbandRequest();
                request.HistoryName = historyName;
                request.Tags.Add(tagsProto);

                return Client.UpdateTagsDeadband(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasUpdated;
            }
            catch (Exception ex)
            {
                HistoryClientHelper.client = null;
                Logger.Log(MessageSeverity.Error, ex, "HistoryClientHelper.UpdateTagsDeadband");
                return false;
            }
        }

        /// <summary>
        /// Método para mudar o tipo de gravação de propriedades para configurado.
        /// </summary>
        /// <param name="historyName">Nome do histórico.</param>
        /// <param name="isProperty">Se for true, o tipo configurado como Property, false se digital, analógica e string.</param>
        /// <param name="connectionItem">Nome da conexão do histórico.</param>
        /// <returns>Indica se foi possível fazer a operação.</returns>
        public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
        {
            bool ret = false;

            // A name containing any character from Constants.InvalidFolderChars is rejected before
            // the service is called. An empty name passes this check and is sent to the service.
            if (historyName.Any(c => Constants.InvalidFolderChars.Contains(c)) &&
                historyName != "")
            {
                Messages.MessageData ms = new Messages.MessageData(String.Format(ConfigSuite.Internationalization.StringTable.SVHistory_ExportTagHistoric_Invalid_Fields_Error, "history name"), "SVHistory.ExportTagHistoric");
                RuntimeLogger.Log(MessageSeverity.Error, ms);
                return false;
            }

            try
            {
                ChangeTypeRequest request = new ChangeTypeRequest()
                {
                    HistoryName = historyName,
                    IsProperty = isProperty,
                    ConnectionItem = connectionItem != null ? connectionItem : ""
                };

                ret = Client.ChangeType(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.ChangeType");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Método para alterar o tipo de gravação de propriedades para binário, digital, analógico ou string.
        /// </summary>
        /// <param name="docName">Caminho do documento de histórico.</param>
        /// <param name="tableType">O tipo de tabela (PROPERTY, DIGITAL, ANALOG ou STRING)</param>
        /// <param name="tableName">(Opcional) Nome da tabela PROPERTY que será usada para armazenamento.</param>
        /// <param name="storeQuality">Indica se a qualidade deverá ser guardada no banco de dados.</param>
        /// <returns>Indica se foi possível fazer a operação.</returns>
        public static bool ChangeTableType(string docName, int tableType, string tableName, bool storeQuality)
        {
            bool ret = false;

            try
            {
                ChangeTableTypeRequest request = new ChangeTableTypeRequest()
                {
                    DocName = docName,
                    TableType = tableType,
                    TableName = tableName ?? "",
                    StoreQuality = storeQuality
                };

                ret = Client.ChangeTableType(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
            }
            catch (Exception e)
            {
                client = null;
                ret = false;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.ChangeType");
            }

            return ret;
        }

        /// <summary>
        /// Método que faz requisição para a History de alterar o número de dias de armazenamento de um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico</param>
        /// <param name="neverDelete">Indica se o histórico deverá nunca ser apagado</param>
        /// <param name="daysToKeep">Número de dias que o histórico deverá ser armazenado</param>
        /// <returns>Indica se foi possível fazer a operação.</returns>
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
        {
            bool success = false;
            Kernel.Messages.MessageData message;

            // This applies the same invalid-folder-character check as ChangeType, so an empty name
            // still reaches the service.
            if (historyName.Any(c => Constants.InvalidFolderChars.Contains(c)) &&
                historyName != "")
            {
                message = new Kernel.Messages.MessageData(String.Format(ConfigSuite.Internationalization.StringTable.SVHistory_ExportTagHistoric_Invalid_Fields_Error, "history name"), "SVHistory.ExportTagHistoric");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, message);
                return false;
            }

            try
            {
                ChangeSettingsRequest request = new ChangeSettingsRequest();
                request.HistoryName = historyName;
                request.NeverDelete = neverDelete;
                request.DaysToKeep = daysToKeep;

                success = Client.ChangeSettings(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.ChangeSettings");
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Método que faz requisição para a History de adicionar um novo modo de armazenamento para um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico</param>
        /// <param name="type">Tipo do modo de armazenamento</param>
        /// <param name="param">Parâmetro a ser configurado do modo de armazenamento</param>
        /// <returns>Indica se foi possível fazer a operação.</returns>
        public static bool AddSaveMode(string historyName, int type, string param)
        {
            bool success = false;
            try
            {
                AddSaveModeRequest request = new AddSaveModeRequest()
                {
                    HistoryName = historyName,
                    Type = type,
                    Param = param ?? ""
                };
                success = Client.AddSaveMode(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasAdded;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.AddSaveMode");
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Método que faz requisição para a History de remover um modo de armazenamento para um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico</param>
        /// <param name="type">Tipo do modo de armazenamento para remoção</param>
        /// <returns>Indica se foi possível fazer a operação.</returns>
        public static bool RemoveSaveMode(string historyName, int type)
        {
            bool success = false;
            try
            {
                RemoveSaveModeRequest request = new RemoveSaveModeRequest();
                request.HistoryName = historyName;
                request.Type = type;
                // The outcome is taken from HasRemoved, and any exception maps to false after the
                // cached client is cleared.
                success = Client.RemoveSaveMode(request, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasRemoved;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.RemoveSaveMode");
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Método que fecha o cliente History, ou seja, permite que uma nova comunicação seja construída.
        /// </summary>
        public static void Close()
        {
            // Clearing the field makes the next access to Client open a new channel. The existing
            // channel is not disposed here.
            client = null;
        }

        /// <summary>
        /// Método que faz requisição para a History retornar o Header de um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico</param>        
        /// <returns>Lista com o Header do histórico, ou null em caso de erro.</returns>
        public static List<string> GetHistoryHeader(string historyName)
        {
            try
            {
                GetHistoryHeaderRequest request = new GetHistoryHeaderRequest();
                request.HistoryName = historyName;

                // This call has no deadline, so it waits as long as the channel allows. A failure
                // returns null rather than an empty list.
                return Client.GetHistoryHeader(request).HeadersHistory.ToList();
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.GetHistoryHeader");
                return null;
            }
        }

        /// <summary>
        /// Método que faz requisição para a History retornar as Tags de um referido histórico.
        /// </summary>
        /// <param name="historyName">Nome do histórico</param>        
        /// <returns>Lista com as Tags do histórico, ou null em caso de erro.</returns>
        public static List<string> GetHistoryTagsList(string historyName)
        {
            try
            {
                GetHistoryTagsListRequest request = new GetHistoryTagsListRequest();
                request.HistoryName = historyName;

                // This call has no deadline either. The repeated field is copied into a new list,
                // and a failure returns null.
                return Client.GetHistoryTagsList(request).TagsHistory.ToList();
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.Error, e, "HistoryClientHelper.GetHistoryTagsList");
                return null;
            }
        }
    }
}
