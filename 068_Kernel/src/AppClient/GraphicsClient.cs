/*
 * Asks a gRPC Graphics service to save graphics or templates as HTML, either one by path or all at
 * once, using a shared client that is built when first needed. Each call replaces null arguments
 * with empty strings, sends the request with no deadline, and ignores the reply. On any exception
 * the cached client is cleared so the next call opens a new channel. A localized error line naming
 * the method and the exception text is then written to the runtime log under the Graphics source.
 */
using System;
using Kernel.Helpers;
using Kernel.Messages;
using GrpcProto.Protos;
using Google.Protobuf;
using Grpc.Core;

namespace Kernel.AppClient
{
    public class GraphicsClient
    {
        /// <summary>
        /// Null until Client is first read; each catch block below sets it back to null.
        /// </summary>
        static GrpcProto.Protos.Graphics.GraphicsClient client;

        public static GrpcProto.Protos.Graphics.GraphicsClient Client
        {
            get
            {
                if (client != null)
                {
                    return client;
                }

                // Reached on first use or after a failure cleared the cache; the channel is
                // created with the same false argument the engine client uses.
                client = new GrpcProto.Protos.Graphics.GraphicsClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                return client;
            }
        }

        public static void SaveGraphicAsHTML(string pathGraphic, string tag)
        {
            try
            {
                // Protobuf string fields reject null, so a null path or tag is sent as an empty
                // string.
                SaveGraphicAsHTMLRequest request = new SaveGraphicAsHTMLRequest
                {
                    PathGraphic = pathGraphic ?? string.Empty,
                    Tag = tag ?? string.Empty
                };

                // The reply is discarded, so success is shown only by the absence of an exception.
                Client.SaveGraphicAsHTML(request);
            }
            catch (Exception ex)
            {
                client = null;
                // The log text is the method name, then the localized message, then ex.Message,
                // joined with no separator added here.
                string msg = "GraphicsClient.SaveGraphicAsHTML" + ConfigSuite.Internationalization.StringTable.SaveHtml_ClientException + ex.Message;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, msg);
            }
        }

        /// <summary>
        /// Tag is optional here; when it is left out it is sent as an empty string.
        /// </summary>
        public static void SaveTemplateAsHTML(string path, string tag = null)
        {
            try
            {
                SaveTemplateAsHTMLRequest request = new();
                request.PathTemplate = path ?? "";
                request.Tag = tag ?? "";
                Client.SaveTemplateAsHTML(request);
            }
            catch (Exception ex)
            {
                client = null;
                string msg = "GraphicsClient.SaveTemplateAsHTML" + ConfigSuite.Internationalization.StringTable.SaveHtml_ClientException + ex.Message;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, msg);
            }
        }

        public static void SaveAllGraphicsAsHTML(string tag)
        {
            try
            {
                SaveAllGraphicsAsHTMLRequest request = new();
                request.Tag = tag ?? "";
                Client.SaveAllGraphicsAsHTML(request);
            }
            catch (Exception ex)
            {
                client = null;
                string msg = "GraphicsClient.SaveAllGraphicsAsHTML" + ConfigSuite.Internationalization.StringTable.SaveHtml_ClientException + ex.Message;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, msg);
            }
        }

        public static void SaveAllTemplatesAsHTML(string tag = null)
        {
            try
            {
                SaveAllTemplatesAsHTMLRequest request = new();
                request.Tag = tag ?? "";
                Client.SaveAllTemplatesAsHTML(request);
            }
            catch (Exception ex)
            {
                client = null;
                string msg = "GraphicsClient.SaveAllTemplatesAsHTML" + ConfigSuite.Internationalization.StringTable.SaveHtml_ClientException + ex.Message;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, msg);
            }
        }
    }
}
