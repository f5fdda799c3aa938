/*
 * Sends requests over gRPC to export graphics and templates as HTML, either one by path or all at
 * once. The stub is created lazily on first use and shared by the four methods. Each method maps
 * null arguments to empty strings before building the request. The calls pass no deadline and
 * ignore the reply. On any exception the method clears the cached stub so the next call
 * reconnects, and logs the error to RuntimeLogger under the Graphics source.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcProto.Protos.Graphics;
using Kernel.Helpers;
using Kernel.License.Base;
using Kernel.Messages;
using System;

namespace Kernel.AppClient
{
    public class GraphicsClient
    {
        /// <summary>
        /// Cached stub; the catch blocks set it to null so that the next read of Client creates a
        /// new one.
        /// </summary>
        private static GrpcProto.Protos.Graphics.GraphicsClient _graphicsGrpcClient;
        public static GrpcProto.Protos.Graphics.GraphicsClient Client
        {
            get
            {
                if (_graphicsGrpcClient == null)
                    _graphicsGrpcClient = new GrpcProto.Protos.Graphics.GraphicsClient(GrpcCertificateHelper.CreateGrpcChannel()); ;
                return _graphicsGrpcClient;
            }
        }
        public static void SaveGraphicAsHTML(string pathGraphic, string tag)
        {
            try
            {
                // Null path and tag become "" because C# protobuf string fields throw when null is
                // assigned; the reply is discarded, so callers get no success signal.
                Client.SaveGraphicAsHTML(new SaveGraphicAsHTMLRequest
                {
                    PathGraphic = pathGraphic ?? "",
                    Tag = tag ?? ""
                });
            }
            catch (Exception e)
            {
                _graphicsGrpcClient = null;
                // The method name, the localized StringTable text and e.Message are joined with no
                // separator added here.
                var message = "GraphicsClient.SaveGraphicAsHTML" + StringTable.SaveHtml_ClientException +
                    e.Message;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, message);
            }
        }
        /// <summary>
        /// tag is optional; when omitted it is sent as an empty string, the same as an explicit
        /// null.
        /// </summary>
        public static void SaveTemplateAsHTML(string path, string tag = null)
        {
            try
            {
                Client.SaveTemplateAsHTML(new SaveTemplateAsHTMLRequest
                {
                    PathTemplate = path ?? "",
                    Tag = tag ?? ""
                });
            }
            catch (Exception e)
            {
                _graphicsGrpcClient = null;
                var message = "GraphicsClient.SaveTemplateAsHTML" + StringTable.SaveHtml_ClientException +
                    e.Message;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, message);
            }
        }
        /// <summary>
        /// The request carries only the tag, with no path.
        /// </summary>
        public static void SaveAllGraphicsAsHTML(string tag)
        {
            try
            {
                Client.SaveAllGraphicsAsHTML(new SaveAllGraphicsAsHTMLRequest
                {
                    Tag = tag ?? ""
                });
            }
            catch (Exception e)
            {
                _graphicsGrpcClient = null;
                var message = "GraphicsClient.SaveAllGraphicsAsHTML" + StringTable.SaveHtml_ClientException +
                    e.Message;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, message);
            }
        }
        /// <summary>
        /// Same flow as SaveAllGraphicsAsHTML, but tag may be omitted and is then sent as "".
        /// </summary>
        public static void SaveAllTemplatesAsHTML(string tag = null)
        {
            try
            {
                Client.SaveAllTemplatesAsHTML(new SaveAllTemplatesAsHTMLRequest
                {
                    Tag = tag ?? ""
                });
            }
            catch (Exception e)
            {
                _graphicsGrpcClient = null;
                var message = "GraphicsClient.SaveAllTemplatesAsHTML" + StringTable.SaveHtml_ClientException +
                    e.Message;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, message);
            }
        }
    }
}
