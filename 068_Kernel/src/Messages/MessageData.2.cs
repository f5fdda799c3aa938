/*
 * Defines a serializable message record for validation, build, runtime and find results, along
 * with a process-wide hub of static callbacks that hand these records to any subscribed display
 * code. Constructors fill in the record's text, file location, optional editor reference and
 * flattened exception details. Every constructor chain ends in one of three base constructors, and
 * each of those stamps the local time and Info severity. Producers call the static on... methods,
 * which read the matching static delegate field and invoke it, and most channels first check the
 * LogHelper pause flags. Subscribers attach through public events or through Register/Unregister
 * pairs, and all delegate fields are updated with compare-and-swap loops instead of locks.
 */
namespace Kernel.Messages
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Linq;




    using System.Runtime.Serialization;





    using ConfigSuite;
    using Collections;








    /// <summary>
    /// The explicit DataContract and DataMember names fix the serialized element names, so renaming
    /// a C# field does not change the stored or transmitted form. The static callback fields and
    /// m_bDisposed have no DataMember and are left out of serialization.
    /// </summary>
    [DataContract(Namespace = "Kernel.Messages", Name = "MessageData")]
    public class MessageData : IComparable, IDisposable
    {
        /// <summary>
        /// Each channel has its own signature. The parameterless ...Show delegates are raised by
        /// the on... methods right after their channel's message delegate has run. The others carry
        /// one message or a whole list.
        /// </summary>
        public delegate void BuildOutputShow();
        public delegate void OutputShow();
        public delegate void RuntimeLoggerShow();
        public delegate void OutputMessage(MessageData msg);
        public delegate void OutputMessageList(List<MessageData> msgs);
        public delegate void RuntimeMessage(MessageData msg);
        
        public delegate void BuildOutputMessage(MessageData msg);
        public delegate void BuildOutputMessageList(List<MessageData> msgs);
        
        /// <summary>
        /// The find channels take single messages; ClearFindDataSet carries nothing and is raised
        /// by onClearFindDataSet.
        /// </summary>
        public delegate void FindTagMessage(MessageData msg);
        public delegate void FindAllRefMessage(MessageData msg);
        public delegate void ClearFindDataSet();

        /// <summary>
        /// Each base constructor sets this to DateTime.Now, which is local time. CompareTo ignores
        /// it, so two otherwise equal messages created at different moments still compare as 0.
        /// </summary>
        [DataMember(Name = "MessageDate")]
        public DateTime m_dtMessageDate;
        [DataMember(Name = "Message")]
        public string m_sMessage;
        /// <summary>
        /// No constructor here assigns m_Type, so it keeps the enum's default value unless a caller
        /// sets the public field.
        /// </summary>
        [DataMember(Name = "Type")]
        public MessageType m_Type;
        [DataMember(Name = "File")]
        public string m_sFile;
        [DataMember(Name = "FileRelativePath")]
        public string m_sFileRelativePath;
        [DataMember(Name = "FilePath")]
        public string m_sFilePath;
        /// <summary>
        /// Stays null unless a constructor that takes an EditorReference is used. CompareTo treats
        /// it as part of a message's identity.
        /// </summary>
        [DataMember(Name = "Reference")]
        public EditorReference m_Reference;
        /// <summary>
        /// Every constructor chain starts this at Info, so any other severity must be assigned
        /// after construction.
        /// </summary>
        [DataMember(Name = "Severity")]
        public ConfigSuite.ProjectSettings.LogLevel.MessageSeverity m_Severity;
        /// <summary>
        /// Held as a string rather than a number, and compared with ordinal string equality in
        /// CompareTo.
        /// </summary>
        [DataMember(Name = "Line")]
        public string m_sLine;
        /// <summary>
        /// Filled only by constructors that take an Exception. Dispose(true) clears this field and
        /// the stack trace field.
        /// </summary>
        [DataMember(Name = "ExceptionMessage")]
        public string m_sExceptionMessage;
        [DataMember(Name = "ExceptionStackTrace")]
        public string m_sExceptionStackTrace;

        /// <summary>
        /// These static backing stores are shared by all instances and threads. A null field means
        /// the channel has no subscriber, and each field is replaced only through the
        /// compare-and-swap loops in the event accessors.
        /// </summary>
        private static OutputShow mOutputShow;
        private static RuntimeLoggerShow mRuntimeLoggerShow;
        private static OutputMessage mOutputMessage;
        private static OutputMessageList mOutputMessageList;
        private static RuntimeMessage mRuntimeMessage;

        private static BuildOutputShow mBuOutputShow;
        private static BuildOutputMessage mBuOutputMessage;
        private static BuildOutputMessageList mBuOutputMessageList;

        private static FindTagMessage m_FindTagMsgEvent;
        private static FindAllRefMessage m_FindAllRefMsgEvent;
        private static ClearFindDataSet m_ClearFindDataSetEvent;

        /// <summary>
        /// Read by Dispose(bool) to skip clearing on a second call.
        /// </summary>
        private bool m_bDisposed;
        ///--------------------------------------------------------------------

        public MessageData(string sMessage, string sFile, string sFileRelativePath, string line, string sFilePath, Exception ex)
            : this(sMessage, sFile, line, sFilePath)
        {
            // This runs after the chained constructors have set message, file, line, path and the
            // base defaults. ex must not be null, because its members are read directly.
            m_sFileRelativePath = sFileRelativePath;
            m_sExceptionMessage = ex.Message;
            m_sExceptionStackTrace = ex.StackTrace;
            // Walks the InnerException chain and appends a newline, message, newline and stack
            // trace for each level. For example, ex wrapping A wrapping B gives ex.StackTrace,
            // then A.Message, A.StackTrace, B.Message and B.StackTrace, each on a new line. A null
            // StackTrace (an exception never thrown) concatenates as empty text.
            Exception eTemp = ex.InnerException;
            while (eTemp != null)
            {
                m_sExceptionStackTrace += "\n" + eTemp.Message;
                m_sExceptionStackTrace += "\n" + eTemp.StackTrace;
                eTemp = eTemp.InnerException;
            }
        }

        /// <summary>
        /// Same as the exception overload, minus the exception details; only the relative path is
        /// added on top of the four-argument chain.
        /// </summary>
        public MessageData(string sMessage, string sFile, string sFileRelativePath, string line, string sFilePath)
            : this(sMessage, sFile, line, sFilePath)
        {
            m_sFileRelativePath = sFileRelativePath;
        }

        /// <summary>
        /// Chains through the reference-taking constructor, so the editor reference is already set
        /// when the relative path and exception details are filled in here.
        /// </summary>
        public MessageData(string sMessage, string sFile, string sFileRelativePath, string line, string sFilePath, Exception ex, EditorReference reference)
            : this(sMessage, sFile, line, sFilePath, reference)
        {
            m_sFileRelativePath = sFileRelativePath;
            m_sExceptionMessage = ex.Message;
            m_sExceptionStackTrace = ex.StackTrace;
            Exception eTemp = ex.InnerException;
            while (eTemp != null)
            {
                m_sExceptionStackTrace += "\n" + eTemp.Message;
                m_sExceptionStackTrace += "\n" + eTemp.StackTrace;
                eTemp = eTemp.InnerException;
            }
        }

        /// <summary>
        /// Same as the constructor above, without exception details.
        /// </summary>
        public MessageData(string sMessage, string sFile, string sFileRelativePath, string line, string sFilePath, EditorReference reference)
            : this(sMessage, sFile, line, sFilePath, reference)
        {
            m_sFileRelativePath = sFileRelativePath;
        }

        /// <summary>
        /// Chains through the line constructor and then the base constructor, so message, file,
        /// line, date and severity are set before the full path.
        /// </summary>
        public MessageData(string sMessage, string sFile, string line, string sFilePath) : this(sMessage, sFile, line)
        {
            m_sFilePath = sFilePath;
        }

        /// <summary>
        /// The path and line are set first by chaining, and only then is the reference attached.
        /// </summary>
        public MessageData(string sMessage, string sFile, string line, string sFilePath, EditorReference reference) : this(sMessage, sFile, line, sFilePath)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Sets no line or path; only message, file and reference.
        /// </summary>
        public MessageData(string sMessage, string sFile, EditorReference reference) : this(sMessage, sFile)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Sets a line and a reference, but leaves the full path and relative path null.
        /// </summary>
        public MessageData(string sMessage, string sFile, string line, EditorReference reference) : this(sMessage, sFile, line)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Gives the same result as the seven-argument exception overload, except that the relative
        /// path is left null.
        /// </summary>
        public MessageData(string sMessage, string sFile, string line, string sFilePath, Exception ex, EditorReference reference) : this(sMessage, sFile, line, sFilePath, reference)
        { 
            m_sExceptionStackTrace = ex.StackTrace;
            
            m_sExceptionMessage = ex.Message;

            Exception ie = ex.InnerException;

            while (ie != null)
            {
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.Message;
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.StackTrace;
                ie = ie.InnerException;
            }
        }

        /// <summary>
        /// Has no line or path. The reference comes from the three-argument reference constructor
        /// before the exception details are added.
        /// </summary>
        public MessageData(string sMessage, string sFile, Exception ex, EditorReference reference) : this(sMessage, sFile, reference)
        {
            m_sExceptionStackTrace = ex.StackTrace;

            m_sExceptionMessage = ex.Message;

            Exception ie = ex.InnerException;

            while (ie != null)
            {
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.Message;
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.StackTrace;
                ie = ie.InnerException;
            }
        }

        /// <summary>
        /// Has the fewest exception fields: only message text, file and the flattened exception;
        /// the line, paths and reference stay null.
        /// </summary>
        public MessageData(string sMessage, string sFile, Exception ex) : this(sMessage, sFile)
        {
            m_sExceptionStackTrace = ex.StackTrace;

            m_sExceptionMessage = ex.Message;

            Exception ie = ex.InnerException;

            while (ie != null)
            {
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.Message;
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.StackTrace;
                ie = ie.InnerException;
            }
        }

        /// <summary>
        /// Base constructor for message-based chains; every string-message overload ends here.
        /// </summary>
        public MessageData(string sMessage, string sFile)
        {
            this.m_dtMessageDate = DateTime.Now;
            this.m_Severity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info;
            
            // A null message is stored as null. It is not replaced by an empty string, so
            // CompareTo treats two null messages as equal.
            if (sMessage != null)
            {
                // A message ending with either of the two fixed words gets a fixed phrase
                // appended. For example, "X is a keyword" is stored as "X is a keyword and can't
                // be used". The match is case-sensitive and only checks the very end of the text.
                if (sMessage.EndsWith("palavra-chave"))
                {
                    sMessage += " e não pode ser usada";
                }

                if (sMessage.EndsWith("keyword"))
                {
                    sMessage += " and can't be used";
                }
            }
            
            this.m_sMessage = sMessage;
            this.m_sFile = sFile;
        }

        /// <summary>
        /// The exception's message becomes the message text, and the editor reference is attached
        /// afterwards.
        /// </summary>
        public MessageData(Exception ex, string sFile, EditorReference reference) : this(ex, sFile)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Base constructor for exception-only chains. It uses ex.Message both as the message text
        /// and as the exception message, so the keyword suffix rule in the string constructor does
        /// not apply.
        /// </summary>
        public MessageData(Exception ex, string sFile)
        {
            this.m_dtMessageDate = DateTime.Now;
            this.m_Severity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info;

            this.m_sExceptionMessage = ex.Message;

            this.m_sExceptionStackTrace = ex.StackTrace;

            Exception ie = ex.InnerException;

            while (ie != null)
            {
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.Message;
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.StackTrace;
                ie = ie.InnerException;
            }

            // Assigned after the stack walk. The text is the top-level exception's message only;
            // inner messages appear only in the stack trace field.
            this.m_sMessage = ex.Message;

            this.m_sFile = sFile;
        }

        /// <summary>
        /// Same as the prefixed constructor, with the editor reference attached last.
        /// </summary>
        public MessageData(string sPrefix, Exception ex, string sFile, EditorReference reference) : this(sPrefix, ex, sFile)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Base constructor for prefixed exception messages; it does not pass through the string
        /// constructor either.
        /// </summary>
        public MessageData(string sPrefix, Exception ex, string sFile)
        {
            this.m_dtMessageDate = DateTime.Now;
            this.m_Severity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info;

            this.m_sExceptionMessage = ex.Message;

            this.m_sExceptionStackTrace = ex.StackTrace;

            Exception ie = ex.InnerException;

            while (ie != null)
            {
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.Message;
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.StackTrace;
                ie = ie.InnerException;
            }

            // For example, prefix "Load failed" with ex.Message "Not found" gives "Load failed --
            // Not found". A null prefix leaves a leading " -- ".
            this.m_sMessage = sPrefix + " -- " + ex.Message;

            this.m_sFile = sFile;
        }

        /// <summary>
        /// Adds only the line on top of the base message constructor; most path-taking overloads
        /// chain through here.
        /// </summary>
        public MessageData(string message, string file, string line) : this(message, file)
        {
            this.m_sLine = line;
        }

        /// <summary>
        /// The line is set by chaining before the exception details are appended; no path or
        /// reference is set.
        /// </summary>
        public MessageData(string message, string file, string line, Exception ex) : this(message, file, line)
        {
            m_sExceptionStackTrace = ex.StackTrace;
            
            m_sExceptionMessage = ex.Message;

            Exception ie = ex.InnerException;

            while (ie != null)
            {
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.Message;
                m_sExceptionStackTrace = m_sExceptionStackTrace + "\n" + ie.StackTrace;
                ie = ie.InnerException;
            }
        }

        #region Never change the order of these methods !!!

        /// <summary>
        /// This is a lock-free add and remove. Each pass reads the current delegate, builds the
        /// combined or reduced delegate, and stores it only if the field still holds what was read.
        /// If another thread changed the field in between, the loop retries with the new value.
        /// </summary>
        public static event OutputShow OutputShowEvent
        {
            add
            {
                OutputShow handler;
                OutputShow snd;
                do
                {
                    handler = mOutputShow;
                    // Delegate.Combine with a null current value returns just the new handler, so
                    // the first subscriber needs no special case.
                    snd = (OutputShow)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<OutputShow>(ref mOutputShow, snd, handler) != handler);
            }
            remove
            {
                OutputShow handler;
                OutputShow snd;
                do
                {
                    handler = mOutputShow;
                    // Delegate.Remove removes the last matching occurrence in the invocation list.
                    // It returns the list unchanged when nothing matches, and returns null when
                    // the last entry is removed.
                    snd = (OutputShow)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<OutputShow>(ref mOutputShow, snd, handler) != handler);
            }
        }

        /// <summary>
        /// Triggered when a RuntimeLogger.LogMessage or is called
        /// </summary>
        public static event RuntimeLoggerShow RuntimeLoggerShowEvent
        {
            // Uses the same compare-and-swap pattern as OutputShowEvent, on mRuntimeLoggerShow,
            // which onRuntimeMessage invokes.
            add
            {
                RuntimeLoggerShow handler;
                RuntimeLoggerShow snd;
                do
                {
                    handler = mRuntimeLoggerShow;
                    snd = (RuntimeLoggerShow)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<RuntimeLoggerShow>(ref mRuntimeLoggerShow, snd, handler) != handler);
            }
            remove
            {
                RuntimeLoggerShow handler;
                RuntimeLoggerShow snd;
                do
                {
                    handler = mRuntimeLoggerShow;
                    snd = (RuntimeLoggerShow)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<RuntimeLoggerShow>(ref mRuntimeLoggerShow, snd, handler) != handler);
            }
        }

        /// <summary>
        /// Returns the current combined delegate, or null when nobody is subscribed. The caller
        /// gets a snapshot and does not see later subscriptions.
        /// </summary>
        public static RuntimeLoggerShow RuntimeLoggerShowCallback
        {
            get { return mRuntimeLoggerShow; }
        }

        /// <summary>
        /// UI Callback 
        /// </summary>
        private static event OutputMessage OutputMessageEvent
        {
            // Private, so outside code subscribes only through RegisterOnOutputMessage, which
            // prevents duplicate entries.
            add
            {
                OutputMessage handler;
                OutputMessage snd;
                do
                {
                    handler = mOutputMessage;
                    snd = (OutputMessage)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<OutputMessage>(ref mOutputMessage, snd, handler) != handler);
            }
            remove
            {
                OutputMessage handler;
                OutputMessage snd;
                do
                {
                    handler = mOutputMessage;
                    snd = (OutputMessage)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<OutputMessage>(ref mOutputMessage, snd, handler) != handler);
            }
        }

        /// <summary>
        /// When the field is non-null, any entries with the same target and method are removed
        /// before the handler is added. Registering the same instance method twice therefore leaves
        /// one entry, where a plain += would leave two.
        /// </summary>
        public static void RegisterOnOutputMessage(MessageData.OutputMessage handler)
        {
            if (mOutputMessage == null)
                OutputMessageEvent += handler;
            else
            {
                MessageData.UnregisterOnOutputMessage(handler);
                OutputMessageEvent += handler;
            }
        }

        /// <summary>
        /// Removes all Delegates with the same target and source as the passed onOutputMessage  
        /// </summary>
        /// <param name="handler"></param>
        public static void UnregisterOnOutputMessage(MessageData.OutputMessage handler)
        {
            // Does nothing when there are no subscribers. The handler must not be null, because
            // its Target is read for each entry.
            if (mOutputMessage != null)
            {
                // Takes a snapshot of the entries, so removals inside the loop do not change the
                // array being walked.
                Delegate[] delegLIst = mOutputMessage.GetInvocationList();

                for (int i = 0; i < delegLIst.Length; i++)
                {
                    Delegate deleg = delegLIst[i];

                    // Target is compared by reference and Method by MethodInfo equality. A match
                    // is the same method on the same object, or the same static method (both
                    // targets null).
                    if ((deleg.Target == handler.Target) && (deleg.Method == handler.Method))
                    {
                        // Each match removes one occurrence, so three duplicate entries lead to
                        // three removals and none are left.
                        OutputMessageEvent -= handler;
                    }
                }
            }
        }

        ///--------

        /// <summary>
        /// UI Callback 
        /// </summary>
        private static event OutputMessageList OutputMessageListEvent
        {
            add
            {
                OutputMessageList handler;
                OutputMessageList snd;
                do
                {
                    handler = mOutputMessageList;
                    snd = (OutputMessageList)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<OutputMessageList>(ref mOutputMessageList, snd, handler) != handler);
            }
            remove
            {
                OutputMessageList handler;
                OutputMessageList snd;
                do
                {
                    handler = mOutputMessageList;
                    snd = (OutputMessageList)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<OutputMessageList>(ref mOutputMessageList, snd, handler) != handler);
            }
        }

        /// <summary>
        /// Simplifies registration of the list calback for validation results list, 
        /// some tools might support working the same Thread that inits it (WatiForm), 
        /// but we need to do it here - not to depend from WinForms.
        /// The idea is to avoid the appending of a Message to the DataGridView, and do it 
        /// in a single step at a timered event, recieve the messages as a List.
        /// </summary>
        /// <param name="handler"></param>
        public static void RegisterOnOutputMessageList(MessageData.OutputMessageList handler)
        {
            // Any exception raised while registering is caught and dropped, so a failure here
            // leaves the handler unregistered without telling the caller.
            try
            {
                if (mOutputMessageList == null)
                    OutputMessageListEvent += handler;
                else
                {
                    MessageData.UnregisterOnOutputMessageList(handler);
                    OutputMessageListEvent += handler;
                }
            }
            catch
            {
                //Error handler
            }
        }

        /// <summary>
        /// Removes all Delegates with the same target and source as the passed onOutputMessageList  
        /// </summary>
        /// <param name="handler"></param>
        public static void UnregisterOnOutputMessageList(MessageData.OutputMessageList handler)
        {
            // As in the single-message version, each matching entry triggers one removal, and any
            // exception is swallowed.
            try
            {
                if (mOutputMessageList != null)
                {
                    Delegate[] methods = mOutputMessageList.GetInvocationList();

                    for (int i = 0; i < methods.Length; i++)
                    {
                        Delegate deleg = methods[i];

                        if ((deleg.Target == handler.Target) && (deleg.Method == handler.Method))
                        {
                            OutputMessageListEvent -= handler;
                        }
                    }
                }
            }
            catch
            {
                //Error handler
            }
        }

        /// <summary>
        /// UI callback 
        /// </summary>
        private static event RuntimeMessage RuntimeMessageEvent
        {
            add
            {
                RuntimeMessage handler;
                RuntimeMessage snd;
                do
                {
                    handler = mRuntimeMessage;
                    snd = (RuntimeMessage)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<RuntimeMessage>(ref mRuntimeMessage, snd, handler) != handler);
            }
            remove
            {
                RuntimeMessage handler;
                RuntimeMessage snd;
                do
                {
                    handler = mRuntimeMessage;
                    snd = (RuntimeMessage)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<RuntimeMessage>(ref mRuntimeMessage, snd, handler) != handler);
            }
        }

        /// <summary>
        /// Returns a snapshot of the runtime message delegate, or null if none is subscribed.
        /// </summary>
        public static RuntimeMessage RuntimeMessageCallback
        {
            get { return mRuntimeMessage; }
        }

        /// <summary>
        /// Same duplicate-avoiding registration as RegisterOnOutputMessage, on the runtime channel.
        /// </summary>
        public static void RegisterOnRuntimeMessage(MessageData.RuntimeMessage handler)
        {
            if (mRuntimeMessage == null)
                RuntimeMessageEvent += handler;
            else
            {
                MessageData.UnregisterOnRuntimeMessage(handler);
                RuntimeMessageEvent += handler;
            }
        }

        /// <summary>
        /// Removes all Delegates with the same target and source as the passed handler  
        /// </summary>
        /// <param name="handler"></param>
        public static void UnregisterOnRuntimeMessage(MessageData.RuntimeMessage handler)
        {
            // Unlike the output-message version, exceptions thrown during the scan or removal are
            // caught and dropped.
            try
            {
                if (mRuntimeMessage != null)
                {
                    Delegate[] methods = mRuntimeMessage.GetInvocationList();

                    for (int i = 0; i < methods.Length; i++)
                    {
                        Delegate deleg = methods[i];

                        if ((deleg.Target == handler.Target) && (deleg.Method == handler.Method))
                        {
                            RuntimeMessageEvent -= handler;
                        }
                    }
                }
            }
            catch
            {
                //Error handler
            }
        }
        ///-------

        public static event BuildOutputShow BuildOutputShowEvent
        {
            // A public event with no Register helper, so adding the same handler twice yields two
            // invocations.
            add
            {
                BuildOutputShow handler;
                BuildOutputShow snd;
                do
                {
                    handler = mBuOutputShow;
                    snd = (BuildOutputShow)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<BuildOutputShow>(ref mBuOutputShow, snd, handler) != handler);
            }
            remove
            {
                BuildOutputShow handler;
                BuildOutputShow snd;
                do
                {
                    handler = mBuOutputShow;
                    snd = (BuildOutputShow)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<BuildOutputShow>(ref mBuOutputShow, snd, handler) != handler);
            }
        }

        ///---------

        /// <summary>
        /// UI Callback 
        /// </summary>
        private static event BuildOutputMessage BuildOutputMessageEvent
        {
            // Private; subscribers reach it only through RegisterBuildOutputMessageEvent.
            add
            {
                BuildOutputMessage handler;
                BuildOutputMessage snd;
                do
                {
                    handler = mBuOutputMessage;
                    snd = (BuildOutputMessage)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<BuildOutputMessage>(ref mBuOutputMessage, snd, handler) != handler);
            }
            remove
            {
                BuildOutputMessage handler;
                BuildOutputMessage snd;
                do
                {
                    handler = mBuOutputMessage;
                    snd = (BuildOutputMessage)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<BuildOutputMessage>(ref mBuOutputMessage, snd, handler) != handler);
            }
        }

        /// <summary>
        /// Removes earlier matching entries first, so each target and method pair is present once
        /// after the call.
        /// </summary>
        public static void RegisterBuildOutputMessageEvent(MessageData.BuildOutputMessage handler)
        {
            if (mBuOutputMessage == null)
                BuildOutputMessageEvent += handler;
            else
            {
                MessageData.UnregisterBuildOutputMessageEvent(handler);
                BuildOutputMessageEvent += handler;
            }
        }

        /// <summary>
        /// Removes all Delegates with the same target and source as the passed OnBuildOutputMessage  
        /// </summary>
        /// <param name="handler"></param>
        public static void UnregisterBuildOutputMessageEvent(MessageData.BuildOutputMessage handler)
        {
            // Uses the same snapshot-and-remove loop as the other Unregister methods, without a
            // try/catch.
            if (mBuOutputMessage != null)
            {
                Delegate[] methods = mBuOutputMessage.GetInvocationList();

                for (int i = 0; i < methods.Length; i++)
                {
                    Delegate deleg = methods[i];

                    if ((deleg.Target == handler.Target) && (deleg.Method == handler.Method))
                    {
                        BuildOutputMessageEvent -= handler;
                    }
                }
            }
        }

        ///--------

        /// <summary>
        /// UI Callback 
        /// </summary>
        private static event BuildOutputMessageList BuildOutputMessageListEvent
        {
            // Private; reached through RegisterOnBuildOutputMessageList.
            add
            {
                BuildOutputMessageList handler;
                BuildOutputMessageList snd;
                do
                {
                    handler = mBuOutputMessageList;
                    snd = (BuildOutputMessageList)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<BuildOutputMessageList>(ref mBuOutputMessageList, snd, handler) != handler);
            }
            remove
            {
                BuildOutputMessageList handler;
                BuildOutputMessageList snd;
                do
                {
                    handler = mBuOutputMessageList;
                    snd = (BuildOutputMessageList)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<BuildOutputMessageList>(ref mBuOutputMessageList, snd, handler) != handler);
            }
        }

        /// <summary>
        /// Same duplicate-avoiding registration, on the build list channel.
        /// </summary>
        public static void RegisterOnBuildOutputMessageList(MessageData.BuildOutputMessageList handler)
        {
            if (mBuOutputMessageList == null)
                BuildOutputMessageListEvent += handler;
            else
            {
                MessageData.UnregisterOnBuildOutputMessageList(handler);
                BuildOutputMessageListEvent += handler;
            }
        }

        /// <summary>
        /// Removes all Delegates with the same target and source as the passed OnBuildOutputMessageList  
        /// </summary>
        /// <param name="handler"></param>
        public static void UnregisterOnBuildOutputMessageList(MessageData.BuildOutputMessageList handler)
        {
            // Each match removes one occurrence; an exception from a null handler propagates to
            // the caller.
            if (mBuOutputMessageList != null)
            {
                Delegate[] methods = mBuOutputMessageList.GetInvocationList();

                for (int i = 0; i < methods.Length; i++)
                {
                    Delegate deleg = methods[i];

                    if ((deleg.Target == handler.Target) && (deleg.Method == handler.Method))
                    {
                        BuildOutputMessageListEvent -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// A public event with no Register helper; onFindTagMessage raises it.
        /// </summary>
        public static event FindTagMessage FindTagMessageEvent
        {
            add
            {
                FindTagMessage handler;
                FindTagMessage snd;
                do
                {
                    handler = m_FindTagMsgEvent;
                    snd = (FindTagMessage)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<FindTagMessage>(ref m_FindTagMsgEvent, snd, handler) != handler);
            }
            remove
            {
                FindTagMessage handler;
                FindTagMessage snd;
                do
                {
                    handler = m_FindTagMsgEvent;
                    snd = (FindTagMessage)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<FindTagMessage>(ref m_FindTagMsgEvent, snd, handler) != handler);
            }
        }

        /// <summary>
        /// A public event with no Register helper; onFindAllRefMessage raises it.
        /// </summary>
        public static event FindAllRefMessage FindAllRefMessageEvent
        {
            add
            {
                FindAllRefMessage handler;
                FindAllRefMessage snd;
                do
                {
                    handler = m_FindAllRefMsgEvent;
                    snd = (FindAllRefMessage)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<FindAllRefMessage>(ref m_FindAllRefMsgEvent, snd, handler) != handler);
            }
            remove
            {
                FindAllRefMessage handler;
                FindAllRefMessage snd;

                do
                {
                    handler = m_FindAllRefMsgEvent;
                    snd = (FindAllRefMessage)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<FindAllRefMessage>(ref m_FindAllRefMsgEvent, snd, handler) != handler);
            }
        }

        /// <summary>
        /// A public event with no Register helper; onClearFindDataSet raises it.
        /// </summary>
        public static event ClearFindDataSet ClearFindDataSetEvent
        {
            add
            {
                ClearFindDataSet handler;
                ClearFindDataSet snd;

                do
                {
                    handler = m_ClearFindDataSetEvent;
                    snd = (ClearFindDataSet)Delegate.Combine(handler, value);
                } while (Interlocked.CompareExchange<ClearFindDataSet>(ref m_ClearFindDataSetEvent, snd, handler) != handler);
            }
            remove
            {
                ClearFindDataSet handler;
                ClearFindDataSet snd;

                do
                {
                    handler = m_ClearFindDataSetEvent;
                    snd = (ClearFindDataSet)Delegate.Remove(handler, value);
                } while (Interlocked.CompareExchange<ClearFindDataSet>(ref m_ClearFindDataSetEvent, snd, handler) != handler);
            }
        }
        /// <summary>
        /// UI Callback
        /// </summary>
        public static void onOutputMessage(MessageData msg )
        {
            // While output is paused, the message is not delivered and OutputShow is not raised;
            // the message is not queued either.
            if (!ConfigSuite.Log.LogHelper.PauseOutPut)
            {
                // Copies the field to a local first, so a concurrent unsubscribe between the null
                // check and the call cannot cause a null invocation.
                OutputMessage outputHandler = mOutputMessage;
                if (outputHandler != null)
                {
                    outputHandler.Invoke(msg);
                }

                // Raised after the message delegate and independently of it, so it fires even when
                // no message handler is registered.
                if (mOutputShow != null)
                {
                    mOutputShow();
                }
            }
        }

        /// <summary>
        /// UI Callback
        /// </summary>
        /// <param name="msgs"></param>
        public static void onOutputValidationMessages(List<MessageData> msgs)
        {
            // Follows the same pause rule as onOutputMessage, so a whole list is dropped while
            // output is paused.
            if (!ConfigSuite.Log.LogHelper.PauseOutPut)
            {
                if (mOutputMessageList != null)
                {
                    // The list is passed as is, so handlers see the caller's list object and any
                    // changes the caller makes to it later.
                    mOutputMessageList(msgs);
                }

                if (mOutputShow != null)
                {
                    mOutputShow();
                }
            }
        }

        /// <summary>
        /// UI Callback
        /// </summary>
        /// <param name="msg"></param>
        public static void onRuntimeMessage(MessageData msg)
        {
            try
            {
                // This channel follows PauseLog rather than PauseOutPut, so pausing output does
                // not stop runtime messages.
                if (!ConfigSuite.Log.LogHelper.PauseLog)
                {
                    // A null message is not delivered, but the RuntimeLoggerShow callback below
                    // still fires.
                    if (mRuntimeMessage != null && msg != null)
                    {
                        // Basic Thread Safety ;)
                        RuntimeMessage handler = mRuntimeMessage;
                        if (handler != null)
                        {
                            handler(msg);
                        }
                    }

                    // Exceptions from either callback are swallowed by the surrounding catch, so a
                    // failing subscriber cannot break the caller.
                    RuntimeLoggerShow show = mRuntimeLoggerShow;
                    if (show != null)
                    {
                        show();
                    }
                }
            }
            catch
            {
                //Error handler
            }
        }

        /// <summary>
        /// UI Callback
        /// </summary>
        public static void onBuildMessage(MessageData msg)
        {
            // The build channel checks no pause flag, so single build messages are always
            // delivered to subscribers.
            if (mBuOutputMessage != null)
            {
                mBuOutputMessage(msg);
            }

            if (mBuOutputShow != null)
            {
                mBuOutputShow(); 
            }
        }

        /// <summary>
        /// UI Callback
        /// </summary> 
        public static void onBuildOutputValidationMessages(List<MessageData> msgs)
        {
            // Build message lists are held back while the output is paused, and the build output
            // show callback is the one raised afterwards.
            if (!ConfigSuite.Log.LogHelper.PauseOutPut)
            {
                if (mBuOutputMessageList != null)
                {
                    mBuOutputMessageList(msgs);
                }

                if (mBuOutputShow != null)
                {
                    mBuOutputShow();
                }
            }
        }

        /// <summary>
        /// Raised with no pause check. Any exception thrown by a subscriber propagates to the
        /// caller.
        /// </summary>
        public static void onFindTagMessage(MessageData msg)
        {
            if (m_FindTagMsgEvent != null)
            {
                m_FindTagMsgEvent(msg);
            }
        }

        /// <summary>
        /// Behaves like onFindTagMessage, on the find-all-references channel.
        /// </summary>
        public static void onFindAllRefMessage(MessageData msg)
        {
            if (m_FindAllRefMsgEvent != null)
            {
                m_FindAllRefMsgEvent(msg);
            }
        }

        /// <summary>
        /// Lets subscribers drop their accumulated find results; it has no pause check.
        /// </summary>
        public static void onClearFindDataSet()
        {
            if (m_ClearFindDataSetEvent != null)
            {
                m_ClearFindDataSetEvent();
            }
        }
        #endregion

        /// <summary>
        /// Returns only 0 or 1. It is 0 when message, file, reference, severity and line all match,
        /// and 1 for any difference, so it tests equality and defines no sort order. Date, type,
        /// paths and exception text are ignored.
        /// </summary>
        public int CompareTo(object obj)
        {
            MessageData msg = obj as MessageData;

            // A null argument or one of another type always compares as different.
            if (msg == null)
                return 1;

            // The static string.Equals treats two null messages as equal, while a null and a
            // non-null message differ.
            if (!string.Equals(m_sMessage, msg.m_sMessage))
                return 1;

            // Unlike the message check, a null file on either side returns 1, so two messages with
            // null files never compare as 0.
            if (m_sFile == null || msg.m_sFile == null || !m_sFile.Equals(msg.m_sFile))
                return 1;

            // References match when both are null, or when both are set and Equals returns true.
            if (m_Reference != null)
            {
                if (msg.m_Reference == null || !m_Reference.Equals(msg.m_Reference))
                    return 1;
            }
            else if (msg.m_Reference != null)
                return 1;

            // Severity is an enum compared by value, so messages that differ only in severity are
            // not equal.
            if (!m_Severity.Equals(msg.m_Severity))
                return 1;

            // Lines follow the same rule as references: both null counts as a match, and so do two
            // set values that are equal.
            if (m_sLine != null)
            {
                if (msg.m_sLine == null || !m_sLine.Equals(msg.m_sLine))
                    return 1;
            }
            else if (msg.m_sLine != null)
                return 1;

            // Reached only when every compared field matched. For example, two messages "E1" in
            // file "a.cs" on line "3" with no reference and Info severity give 0.
            return 0;
        }

        ///--------------------------------------------------------------------

        public void Dispose()
        {
            // Calls Dispose(true) so that the stored exception details, file and line strings are
            // released.
            Dispose(true);
        }

        #region Protected & Private Helper Methods

        /// <summary>
        /// Only clears fields when disposing is true. The message text, paths, reference and date
        /// are kept.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Blank any references to large object heap objects.
            if (!m_bDisposed)
            {
                if (disposing)
                {
                    // Sets these fields to null, so code that reads them after Dispose must handle
                    // null.
                    this.m_sExceptionMessage = null;
                    this.m_sExceptionStackTrace = null;
                    this.m_sFile = null;
                    this.m_sLine = null;
                }
            }
        }

        #endregion
    }
}
