using System;
using System.ComponentModel;

namespace Kernel.Helpers
{
    /// <summary>
    /// Communication address of a tag: "Server\tGroup\tItem". Server is a ServerType name; the
    /// driver, OPC, PI and simulation URI classes read their fields out of Item (elements separated
    /// by DelimiterInItem) and out of Group, and call SetChanged after each change.
    /// </summary>
    public class CommURI : ICommURI
    {
        public const char DelimiterInItem = '¨';
        const char Delimiter = '\t';

        string server = "";
        string group = "";
        string item = "";
        string transformation = "";
        string transformationParams = "";

        public event PropertyChangedEventHandler PropertyChanged;

        public CommURI(string uri)
        {
            Uri = uri;
        }

        public CommURI()
        {
        }

        /// <summary>
        /// The names of the communication servers a tag can use: ServerType's names.
        /// </summary>
        public static string[] Servers
        {
            get { return Enum.GetNames(typeof(ServerType)); }
        }

        /// <summary>
        /// The whole address. Setting it splits it at tabs into Server, Group and Item; missing
        /// parts become empty.
        /// </summary>
        public string Uri
        {
            get { return server + group + item == "" ? "" : server + Delimiter + group + Delimiter + item; }
            set
            {
                string[] tokens = (value ?? "").Split(Delimiter);
                server = tokens[0];
                group = tokens.Length > 1 ? tokens[1] : "";
                item = tokens.Length > 2 ? tokens[2] : "";
                SetChanged("Uri");
            }
        }

        public string Server
        {
            get { return server; }
            set { if (server != value) { server = value ?? ""; SetChanged("Server"); } }
        }

        public string Group
        {
            get { return group; }
            set { if (group != value) { group = value ?? ""; SetChanged("Group"); } }
        }

        public string Item
        {
            get { return item; }
            set { if (item != value) { item = value ?? ""; SetChanged("Item"); } }
        }

        /// <summary>
        /// The transformation applied to the value at the address (empty for none); not part of Uri.
        /// </summary>
        public string Transformation
        {
            get { return transformation; }
            set { if (transformation != value) { transformation = value ?? ""; SetChanged("Transformation"); } }
        }

        /// <summary>
        /// The parameters of Transformation.
        /// </summary>
        public string TransformationParams
        {
            get { return transformationParams; }
            set { if (transformationParams != value) { transformationParams = value ?? ""; SetChanged("TransformationParams"); } }
        }

        /// <summary>
        /// Sets Server to the ServerType whose name matches the editor name (case and spaces
        /// ignored); an unknown name gives ServerType.None.
        /// </summary>
        public void SetServerFromEditorName(string name)
        {
            ServerType type;
            if (!Enum.TryParse((name ?? "").Replace(" ", ""), true, out type))
                type = ServerType.None;
            Server = type.ToString();
        }

        protected void SetChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            PropertyChanged -= handler;
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            PropertyChanged -= handler;
        }

        public object Clone()
        {
            CommURI copy = (CommURI)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        public void Dispose()
        {
            PropertyChanged = null;
        }
    }
}
