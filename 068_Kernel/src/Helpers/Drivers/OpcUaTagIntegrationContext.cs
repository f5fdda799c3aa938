/*
 * Carries connection and document settings as mutable properties and turns three of them into an
 * endpoint string. Target, Port and ServerName feed BuildServerPath. The document name, path and
 * group, the credential fields and the security mode and policy are only stored and returned.
 * Status is the one value the constructor sets, to -1; every other field keeps its type default
 * until a caller assigns it.
 */
using System;

namespace Kernel.Helpers.Drivers
{
    public sealed class OpcUaTagIntegrationContext
    {
        private int status;

        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        private string documentName;

        public string DocumentName
        {
            get
            {
                return documentName;
            }
            set
            {
                documentName = value;
            }
        }

        private string documentPath;

        public string DocumentPath
        {
            get
            {
                return documentPath;
            }
            set
            {
                documentPath = value;
            }
        }

        private string documentGroup;

        public string DocumentGroup
        {
            get
            {
                return documentGroup;
            }
            set
            {
                documentGroup = value;
            }
        }

        private string target;

        public string Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Defaults to 0 when unset, and BuildServerPath writes whatever value is here, so an unset
        /// port yields ":0" in the path.
        /// </summary>
        private int port;

        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }

        private string serverName;

        public string ServerName
        {
            get
            {
                return serverName;
            }
            set
            {
                serverName = value;
            }
        }

        private bool isAnonymous;

        public bool IsAnonymous
        {
            get
            {
                return isAnonymous;
            }
            set
            {
                isAnonymous = value;
            }
        }

        private string username;

        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        private string password;

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        private string securityMode;

        public string SecurityMode
        {
            get
            {
                return securityMode;
            }
            set
            {
                securityMode = value;
            }
        }

        private string securityPolicy;

        public string SecurityPolicy
        {
            get
            {
                return securityPolicy;
            }
            set
            {
                securityPolicy = value;
            }
        }

        public string BuildServerPath()
        {
            var baseEndpoint = (Target ?? string.Empty).Trim();
            // This local shadows the serverName field, so the trimmed copy, not the raw field,
            // decides whether the suffix is added.
            var serverName = (ServerName ?? string.Empty).Trim();

            return baseEndpoint
                + ":"
                + Port.ToString()
                + (string.IsNullOrEmpty(serverName) ? string.Empty : "/" + serverName);
        }

        public OpcUaTagIntegrationContext()
        {
            // Starts Status at -1 instead of the int default of 0; other fields are left at their
            // defaults.
            status = -1;
        }
    }
}
