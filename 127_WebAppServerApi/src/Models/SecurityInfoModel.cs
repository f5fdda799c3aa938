/*
 * Holders for project and page details, a service name and subscription settings. Each stores
 * values in backing fields with pass-through accessors and no validation. Unset strings read as
 * null and VerifyAll reads as false. No class depends on another or on call order.
 */
namespace WebAppServerApi.Models
{
    public class SecurityInfoModel
    {
        string? _project;
        /// <summary>
        /// Kept as text; no date parsing or comparison happens here.
        /// </summary>
        string? _lastModified;
        string? _graphicName;
        string? _pageGuid;
        /// <summary>
        /// Defaults to false unless a caller sets it.
        /// </summary>
        bool verifyAll;

        public string? project
        {
            get
            {
                return _project;
            }
            set
            {
                _project = value;
            }
        }
        public string? lastModified
        {
            get
            {
                return _lastModified;
            }
            set
            {
                _lastModified = value;
            }
        }
        public string? graphicName
        {
            get
            {
                return _graphicName;
            }
            set
            {
                _graphicName = value;
            }
        }
        public string? pageGuid
        {
            get
            {
                return _pageGuid;
            }
            set
            {
                _pageGuid = value;
            }
        }
        public bool VerifyAll
        {
            get
            {
                return verifyAll;
            }
            set
            {
                verifyAll = value;
            }
        }
    }

    public class ServiceModel
    {
        /// <summary>
        /// Declared non-nullable but never initialised, so serviceName reads null until a value is
        /// assigned.
        /// </summary>
        string _serviceName;

        public string serviceName { get => _serviceName; set => _serviceName = value; }
    }

    public class SubscribeModel
    {
        /// <summary>
        /// The lists stay as single strings here; splitting on commas and trimming are left to the
        /// reader.
        /// </summary>
        string? _tags; //!< Lista separada por virgulas de tags que devem ser incluidas na mensagem de update
        string? _properties; //!< Lista separada por virgulas de propriedades de cada tag
        /// <summary>
        /// Null and empty strings are stored as given, with no GUID format check.
        /// </summary>
        string? _pageGuid; //!< GUID da página sendo visualizada
        string? documentName; //!< Documento sendo visualizado
        string? _screenPath; //!< Caminho do documento na tela

        public string? tags
        {
            get => _tags; set { _tags = value; }
        }
        public string? properties
        {
            get => _properties; set { _properties = value; }
        }
        public string? pageGuid
        {
            get => _pageGuid; set { _pageGuid = value; }
        }
        public string? DocumentName
        {
            get => documentName; set { documentName = value; }
        }
        public string? screenPath
        {
            get => _screenPath; set { _screenPath = value; }
        }
    }

}
