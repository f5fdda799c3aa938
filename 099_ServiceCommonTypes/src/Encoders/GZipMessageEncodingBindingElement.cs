/*
 * Adds GZip compression to a WCF binding by wrapping an inner message encoding. The binding
 * element passes its inner encoder factory to GZipMessageEncoderFactory, which wraps the inner
 * encoder in a GZipMessageEncoder. On write, the inner encoder serializes the message to plain
 * bytes and those bytes are then compressed. On read, the bytes are decompressed first and the
 * inner encoder parses the result. The message version and reader quotas come from the inner
 * element, while the content type is fixed to application/x-gzip.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace ServiceCommonTypes.Encoders
{
    /// <summary>
    /// Message encoding that wraps an inner encoder (text by default) and compresses every message with GZip.
    /// </summary>
    public class GZipMessageEncodingBindingElement : MessageEncodingBindingElement
    {
        /// <summary>
        /// The wrapped element, which supplies the version, quotas, encoder factory and clone.
        /// </summary>
        private MessageEncodingBindingElement innerBindingElement;

        /// <summary>
        /// Wraps text encoding by default, so messages are XML text before they are compressed.
        /// </summary>
        public GZipMessageEncodingBindingElement()
            : this(new TextMessageEncodingBindingElement())
        {
        }

        public GZipMessageEncodingBindingElement(MessageEncodingBindingElement messageEncoderBindingElement)
        {
            innerBindingElement = messageEncoderBindingElement;
        }

        public MessageEncodingBindingElement InnerMessageEncodingBindingElement
        {
            get { return innerBindingElement; }
            set { innerBindingElement = value; }
        }

        public override MessageVersion MessageVersion
        {
            get { return innerBindingElement.MessageVersion; }
            set { innerBindingElement.MessageVersion = value; }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new GZipMessageEncoderFactory(innerBindingElement.CreateMessageEncoderFactory());
        }

        public override BindingElement Clone()
        {
            // Clones the inner element as well, so the copy does not share the same inner element
            // object.
            return new GZipMessageEncodingBindingElement((MessageEncodingBindingElement)innerBindingElement.Clone());
        }

        public override T GetProperty<T>(BindingContext context)
        {
            // Only reader quotas are forwarded, so XML reader limits set on the inner element
            // still apply after decompression; all other properties come from the base class.
            if (typeof(T) == typeof(XmlDictionaryReaderQuotas))
                return innerBindingElement.GetProperty<T>(context);
            return base.GetProperty<T>(context);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // The transport below looks for the message encoding element in the binding
            // parameters, so adding this element is how it finds the GZip encoder.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelFactory<TChannel>();
        }
    }

    internal class GZipMessageEncoderFactory : MessageEncoderFactory
    {
        private readonly MessageEncoder encoder;

        public GZipMessageEncoderFactory(MessageEncoderFactory innerFactory)
        {
            if (innerFactory == null)
                throw new ArgumentNullException("innerFactory");
            // Built once, so the same encoder instance serves every message of this factory.
            encoder = new GZipMessageEncoder(innerFactory.Encoder);
        }

        public override MessageEncoder Encoder
        {
            get { return encoder; }
        }

        public override MessageVersion MessageVersion
        {
            get { return encoder.MessageVersion; }
        }
    }

    internal class GZipMessageEncoder : MessageEncoder
    {
        private const string GZipContentType = "application/x-gzip";

        private readonly MessageEncoder innerEncoder;

        internal GZipMessageEncoder(MessageEncoder messageEncoder)
        {
            if (messageEncoder == null)
                throw new ArgumentNullException("messageEncoder");
            innerEncoder = messageEncoder;
        }

        public override string ContentType
        {
            // The inner encoder's content type is hidden, so both ends of the channel must use
            // this encoder.
            get { return GZipContentType; }
        }

        public override string MediaType
        {
            get { return GZipContentType; }
        }

        public override MessageVersion MessageVersion
        {
            get { return innerEncoder.MessageVersion; }
        }

        public override bool IsContentTypeSupported(string contentType)
        {
            // A prefix match, so a content type with trailing parameters still matches; null is
            // refused.
            return contentType != null && contentType.StartsWith(GZipContentType, StringComparison.OrdinalIgnoreCase);
        }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            byte[] decompressed;
            using (var input = new MemoryStream(buffer.Array, buffer.Offset, buffer.Count))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                // The whole payload is decompressed in memory before parsing begins.
                gzip.CopyTo(output);
                decompressed = output.ToArray();
            }
            // The incoming buffer goes back to the manager, and the decompressed bytes are copied
            // into a pooled buffer, so the inner ReadMessage gets a buffer from bufferManager like
            // any other incoming buffer.
            bufferManager.ReturnBuffer(buffer.Array);

            // TakeBuffer may return a larger array, for example 1024 bytes for 1000 decompressed
            // bytes, so the segment uses decompressed.Length and not the array length.
            byte[] managed = bufferManager.TakeBuffer(decompressed.Length);
            Buffer.BlockCopy(decompressed, 0, managed, 0, decompressed.Length);
            Message message = innerEncoder.ReadMessage(new ArraySegment<byte>(managed, 0, decompressed.Length), bufferManager);
            // Records this encoder, not the inner one, as the message's encoder.
            message.Properties.Encoder = this;
            return message;
        }

        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            // leaveOpen is true, so the transport stream stays open while the inner encoder reads
            // through the GZip stream.
            var gzip = new GZipStream(stream, CompressionMode.Decompress, true);
            return innerEncoder.ReadMessage(gzip, maxSizeOfHeaders);
        }

        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            // Offset 0 is used here because these plain bytes are only an intermediate; the
            // caller's messageOffset is applied to the compressed result instead.
            ArraySegment<byte> plain = innerEncoder.WriteMessage(message, maxMessageSize, bufferManager, 0);

            byte[] compressed;
            using (var output = new MemoryStream())
            {
                // The GZip stream must be closed before ToArray so that its final block and footer
                // are in the output.
                using (var gzip = new GZipStream(output, CompressionMode.Compress, true))
                    gzip.Write(plain.Array, plain.Offset, plain.Count);
                compressed = output.ToArray();
            }
            bufferManager.ReturnBuffer(plain.Array);

            // Reserves messageOffset leading bytes: with an offset of 4 and 300 compressed bytes,
            // a buffer of at least 304 is taken and the segment covers bytes 4 to 303.
            byte[] result = bufferManager.TakeBuffer(compressed.Length + messageOffset);
            Buffer.BlockCopy(compressed, 0, result, messageOffset, compressed.Length);
            return new ArraySegment<byte>(result, messageOffset, compressed.Length);
        }

        public override void WriteMessage(Message message, Stream stream)
        {
            // Disposing the GZip stream writes its footer, leaveOpen keeps the transport stream
            // usable, and Flush then pushes the bytes out.
            using (var gzip = new GZipStream(stream, CompressionMode.Compress, true))
                innerEncoder.WriteMessage(message, gzip);
            stream.Flush();
        }
    }
}
