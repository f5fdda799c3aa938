/*
 * Holds the serialised settings of an OPCHDA object: server, remote PC, trigger, action, enable
 * text and item list. It also holds a password check. The engineering password lives only in
 * memory, while UpdateEPHC stores its MD5 hex digest in EPHC and ValidateEPHC checks a candidate
 * against that digest. UpdateEnableLogic turns the Enable text into the source of a logic
 * expression, creating that expression on first use. Dispose releases the items and the expression
 * and clears the string fields once.
 */
using ConfigSuite;
using Kernel;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Microsoft.Win32;
using OPCHDAClientEditor.OPCHDAKernel;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Editors;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// KnownType lets DataContractSerializer read and write enableLogic, which is declared as the
    /// interface ILogicalExpr, when it holds a LogicalExpr.
    /// </summary>
    [KnownType(typeof(Kernel.Logic.LogicalExpr))]
    [DataContract(Name = "AbstractOPCHDA", Namespace = "OPCHDAClientEditor")]
    public abstract class AbstractOPCHDA : IOPCHDA, IReferencedObject, IDisposable
    {
        // Not written to the file: the file keeps only its hash (EPHC).
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string engineeringPassword;
        public string EngineeringPassword
        {
            get
            {
                return this.engineeringPassword;
            }
            set
            {
                this.engineeringPassword = value;
            }
        }

        [DataMember(Name = "Server"), DebuggerBrowsable(DebuggerBrowsableState.Never)] private string server;
        public string Server
        {
            get
            {
                return this.server;
            }
            set
            {
                this.server = value;
            }
        }

        [DataMember(Name = "RemotePC"), DebuggerBrowsable(DebuggerBrowsableState.Never)] private string remotePC;
        public string RemotePC
        {
            get
            {
                return this.remotePC;
            }
            set
            {
                this.remotePC = value;
            }
        }

        [DataMember(Name = "Trigger"), DebuggerBrowsable(DebuggerBrowsableState.Never)] private string trigger;
        public string Trigger
        {
            get
            {
                return this.trigger;
            }
            set
            {
                this.trigger = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DataMember(Name = "Action")] private string action;
        public string Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        [DataMember(Name = "Enable"), DebuggerBrowsable(DebuggerBrowsableState.Never)] private string enable;
        public string Enable
        {
            get
            {
                return this.enable;
            }
            set
            {
                this.enable = value;
            }
        }

        /// <summary>
        /// Serialised with the other members, so after loading, UpdateEnableLogic reuses this
        /// expression instead of creating a new one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DataMember(Name = "EnableLogic")] private Kernel.Logic.ILogicalExpr enableLogic;
        [DataMember(Name = "EPHC"), DebuggerBrowsable(DebuggerBrowsableState.Never)] private string ephc;
        public string EPHC
        {
            get
            {
                return this.ephc;
            }
            set
            {
                this.ephc = value;
            }
        }

        private bool disposed;

        /// <summary>
        /// Hashes the UTF-8 bytes of input and writes each byte as two lowercase hex digits, so a
        /// 16-byte MD5 digest becomes a 32-character string. Input must not be null, since
        /// Encoding.GetBytes throws on null.
        /// </summary>
        private static string ComputeHashString(HashAlgorithm algorithm, string input)
        {
            byte[] hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                builder.Append(hash[i].ToString("x2"));
            }

            return builder.ToString();
        }

        /// <summary>
        /// A null EPHC counts as no protection, so every candidate passes. With no stored password
        /// and no candidate, the check passes only when EPHC is the empty string. Otherwise a
        /// non-null compare, even an empty one, is hashed instead of the stored password, and the
        /// digest must match EPHC exactly, case included.
        /// </summary>
        public bool ValidateEPHC(string compare = null)
        {
            if (this.EPHC == null)
            {
                return true;
            }

            if (this.EngineeringPassword == null && string.IsNullOrEmpty(compare))
            {
                return this.EPHC == "";
            }

            MD5 md5 = MD5.Create();
            string hash = ComputeHashString(md5, compare ?? this.EngineeringPassword);
            return this.EPHC.Equals(hash);
        }

        /// <summary>
        /// Recomputes EPHC from the current EngineeringPassword, so it must be called after the
        /// password changes or EPHC keeps the old digest. The password must be non-null here, since
        /// hashing a null string throws.
        /// </summary>
        public void UpdateEPHC()
        {
            this.EPHC = ComputeHashString(MD5.Create(), this.EngineeringPassword);
        }

        public void UpdateEnableLogic(string docName)
        {
            // Built only once, named docName plus "_Enable"; later calls only replace its source,
            // so a different docName does not rename it.
            if (this.enableLogic == null)
            {
                LogicalFactory factory = new LogicalFactory();
                this.enableLogic = factory.CreateExpr(docName + "_Enable", false);
            }

            bool parsed;
            // Boolean text in any case, such as "TRUE", is lowered to "true". Any other text, such
            // as an expression, is copied as is, and a null Enable leaves the source null.
            if (bool.TryParse(this.Enable, out parsed))
            {
                this.enableLogic.SourceCode = this.Enable.ToLower();
            }
            else
            {
                this.enableLogic.SourceCode = this.Enable;
            }
        }

        public Kernel.Logic.ILogicalExpr EnableLogic
        {
            get
            {
                return this.enableLogic;
            }
            set
            {
                this.enableLogic = value;
            }
        }

        [DataMember(Name = "ItemsList"), DebuggerBrowsable(DebuggerBrowsableState.Never)] private ObservableCollection<OPCHDAClientEditor.OPCHDAKernel.OPCHDAItemProperties> itemsList;
        public ObservableCollection<OPCHDAClientEditor.OPCHDAKernel.OPCHDAItemProperties> ItemsList { get { return itemsList; } set { itemsList = value; } }

        /// <summary>
        /// Virtual so derived types can supply a reference; the base has none.
        /// </summary>
        public virtual EditorReference GetEditorReference()
        {
            return null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeat calls into no-ops, and managed members are released only
        /// when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.itemsList != null)
                {
                    // Every item is assumed non-null, since Dispose is called on each without a
                    // check before its slot is cleared.
                    for (int i = 0; i < this.itemsList.Count; i++)
                    {
                        this.itemsList[i].Dispose();
                        this.itemsList[i] = null;
                    }

                    this.itemsList.Clear();
                    this.itemsList = null;
                }

                if (this.enableLogic != null)
                {
                    this.enableLogic.Dispose();
                    this.enableLogic = null;
                }

                this.action = null;
                this.server = null;
                this.enable = null;
                this.remotePC = null;
                this.trigger = null;
            }

            this.disposed = true;
        }

        /// <summary>
        /// DataContractSerializer does not run constructors, so these defaults apply only to
        /// objects created in code. A deserialised object keeps null in any field missing from the
        /// file. The Enable default "TRUE" becomes "true" in UpdateEnableLogic.
        /// </summary>
        protected AbstractOPCHDA()
        {
            server = "";
            remotePC = "";
            trigger = "";
            action = "Read";
            enable = "TRUE";
            itemsList = new ObservableCollection<OPCHDAClientEditor.OPCHDAKernel.OPCHDAItemProperties>();
        }
    }
}
