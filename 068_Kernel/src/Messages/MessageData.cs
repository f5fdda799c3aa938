/*
 * Holds one diagnostic message (text, source file and path, line, editor reference, severity,
 * timestamp and flattened exception details) and routes such messages to output, build-output,
 * runtime-log and find-result listeners through static events. Every constructor chains down to
 * one of three base constructors, each of which stamps the current time and Debug severity; the
 * longer overloads then add a line, path, reference or exception text on top. Register/Unregister
 * pairs keep a handler from being added twice, and the on... methods raise the events, several of
 * them gated by the LogHelper pause flags. CompareTo checks two messages field by field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ConfigSuite.Resources;
using ConfigSuite.ProjectSettings;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Messages
{
    /// <summary>
    /// Only members marked DataMember are serialized, each under the Name given, so m_bDisposed is
    /// not written out; changing a Name value changes the serialized form even if the C# field
    /// stays the same.
    /// </summary>
    [DataContractAttribute(Name = "MessageData", Namespace = "Kernel.Messages")]
    public class MessageData : IComparable, IDisposable
    {
        [DataMember(Name = "MessageDate")]
        public DateTime m_dtMessageDate;

        [DataMember(Name = "Message")]
        public string m_sMessage;

        [DataMember(Name = "Type")]
        public MessageType m_Type;

        [DataMember(Name = "File")]
        public string m_sFile;

        [DataMember(Name = "FilePath")]
        public string m_sFilePath;

        [DataMember(Name = "Reference")]
        public EditorReference m_Reference;

        [DataMember(Name = "Severity")]
        public MessageSeverity m_Severity;

        [DataMember(Name = "Line")]
        public string m_sLine;

        [DataMember(Name = "ExceptionMessage")]
        public string m_sExceptionMessage;

        [DataMember(Name = "ExceptionStackTrace")]
        public string m_sExceptionStackTrace;

        /// <summary>
        /// Read by Dispose(bool) to decide whether the clearing step runs.
        /// </summary>
        private bool m_bDisposed;

        /// <summary>
        /// Goes through the (message, file, line) constructor first, so the timestamp, severity and
        /// keyword suffix are already set before the path is stored.
        /// </summary>
        public MessageData(string sMessage, string sFile, string line, string sFilePath)
            : this(sMessage, sFile, line)
        {
            m_sFilePath = sFilePath;
        }

        public MessageData(string sMessage, string sFile, string line, string sFilePath, EditorReference reference)
            : this(sMessage, sFile, line, sFilePath)
        {
            m_Reference = reference;
        }

        public MessageData(string sMessage, string sFile, EditorReference reference)
            : this(sMessage, sFile)
        {
            m_Reference = reference;
        }

        public MessageData(string sMessage, string sFile, string line, EditorReference reference)
            : this(sMessage, sFile, line)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Chains through the line, path and reference constructors and then records the exception;
        /// a null ex throws NullReferenceException at ex.Message.
        /// </summary>
        public MessageData(string sMessage, string sFile, string line, string sFilePath, Exception ex, EditorReference reference)
            : this(sMessage, sFile, line, sFilePath, reference)
        {
            m_sExceptionMessage = ex.Message;
            m_sExceptionStackTrace = ex.StackTrace;
            // Each inner exception's message and stack trace are appended on their own lines. For
            // example, ex with inner A whose inner is B gives ex's trace +
            // "\nA.Message\nA.StackTrace\nB.Message\nB.StackTrace". A null StackTrace from an
            // exception that was never thrown concatenates as empty text.
            Exception eTemp = ex.InnerException;
            while (eTemp != null)
            {
                m_sExceptionStackTrace += "\n" + eTemp.Message;
                m_sExceptionStackTrace += "\n" + eTemp.StackTrace;
                eTemp = eTemp.InnerException;
            }
        }

        /// <summary>
        /// Same exception flattening as above, but with no line or path; the reference is set by
        /// the (message, file, reference) constructor.
        /// </summary>
        public MessageData(string sMessage, string sFile, Exception ex, EditorReference reference)
            : this(sMessage, sFile, reference)
        {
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
        /// Same exception flattening, on top of the two-argument base constructor only.
        /// </summary>
        public MessageData(string sMessage, string sFile, Exception ex)
            : this(sMessage, sFile)
        {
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
        /// Base constructor for text messages, and the end of most chains. The two suffix checks
        /// run in order. "X is a keyword" becomes "X is a keyword and can't be used". A message
        /// ending in "palavra-chave" gets its clause appended, after which it no longer ends in
        /// "keyword", so at most one clause is added. A null message passes both guards and is
        /// stored as null.
        /// </summary>
        public MessageData(string sMessage, string sFile)
        {
            m_dtMessageDate = DateTime.Now;
            m_Severity = MessageSeverity.Debug;

            if (sMessage != null && sMessage.EndsWith("palavra-chave"))
            {
                sMessage += " e não pode ser usada";
            }

            if (sMessage != null && sMessage.EndsWith("keyword"))
            {
                sMessage += " and can't be used";
            }
            
            m_sMessage = sMessage;
            m_sFile = sFile;
        }

        public MessageData(Exception ex, string sFile, EditorReference reference)
            : this(ex, sFile)
        {
            m_Reference = reference;
        }

        /// <summary>
        /// Base constructor for a bare exception: the exception's own message becomes the display
        /// text and is also kept in m_sExceptionMessage, and the inner chain is flattened into the
        /// trace as in the other exception overloads.
        /// </summary>
        public MessageData(Exception ex, string sFile)
        {
            m_dtMessageDate = DateTime.Now;
            m_Severity = MessageSeverity.Debug;

            m_sMessage = ex.Message;

            m_sExceptionMessage = ex.Message;
            m_sExceptionStackTrace = ex.StackTrace;

            Exception eTemp = ex.InnerException;
            while (eTemp != null)
            {
                m_sExceptionStackTrace += "\n" + eTemp.Message;
                m_sExceptionStackTrace += "\n" + eTemp.StackTrace;

                eTemp = eTemp.InnerException;
            }

            m_sFile = sFile;
        }

        /// <summary>
        /// Adds the editor reference on top of the prefixed-exception constructor.
        /// </summary>
        public MessageData(string sPrefix, Exception ex, string sFile, EditorReference reference)
            : this(sPrefix, ex, sFile)
        {
            m_Reference = reference;
        }


        /// <summary>
        /// Builds the display text as prefix + " -- " + exception message; with prefix "Load
        /// failed" and message "Access denied" the text is "Load failed -- Access denied". A null
        /// prefix concatenates as empty, giving " -- Access denied".
        /// </summary>
        public MessageData(string sPrefix, Exception ex, string sFile)
        {
            m_dtMessageDate = DateTime.Now;
            m_Severity = MessageSeverity.Debug;

            m_sMessage = sPrefix + " -- " + ex.Message;

            m_sExceptionMessage = ex.Message;
            m_sExceptionStackTrace = ex.StackTrace;

            Exception eTemp = ex.InnerException;
            while (eTemp != null)
            {
                m_sExceptionStackTrace += "\n" + eTemp.Message;
                m_sExceptionStackTrace += "\n" + eTemp.StackTrace;

                eTemp = eTemp.InnerException;
            }

            m_sFile = sFile;
        }
        
        /// <summary>
        /// Adds the line text after the two-argument base constructor has set the time, severity,
        /// message and file.
        /// </summary>
        public MessageData(string message, string file, string line)
            : this(message, file)
        {
            m_sLine = line;
        }

        /// <summary>
        /// Adds exception details on top of the (message, file, line) constructor, with the same
        /// inner-exception flattening.
        /// </summary>
        public MessageData(string message, string file, string line, Exception ex)
            : this(message, file, line)
        {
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

        public delegate void OutputShow();

        public delegate void RuntimeLoggerShow();

        public delegate void OutputMessage(MessageData msg);

        public delegate void OutputMessageList(List<MessageData> msgs);

        public delegate void RuntimeMessage(MessageData msg);

        public delegate void BuildOutputShow();

        public delegate void BuildOutputMessage(MessageData msg);

        public delegate void BuildOutputMessageList(List<MessageData> msgs);

        public delegate void FindTagMessage(MessageData msg);

        public delegate void FindAllRefMessage(MessageData msg);

        public delegate void ClearFindDataSet();

        /// <summary>
        /// A parameterless signal raised after output or validation messages are delivered, whether
        /// or not any message listener exists.
        /// </summary>
        public static event OutputShow OutputShowEvent;

        public static event RuntimeLoggerShow RuntimeLoggerShowEvent;

        /// <summary>
        /// Hands out the current delegate so callers can invoke it directly; it is null while
        /// nothing is subscribed.
        /// </summary>
        public static RuntimeLoggerShow RuntimeLoggerShowCallback
        {
            get { return RuntimeLoggerShowEvent; }
        }

        private static event OutputMessage OutputMessageEvent;

        /// <summary>
        /// Removing any matching subscription before adding means calling this twice with the same
        /// target and method leaves one subscription, not two.
        /// </summary>
        public static void RegisterOnOutputMessage(OutputMessage handler)
        {
            if (OutputMessageEvent != null)
                UnregisterOnOutputMessage(handler);

            OutputMessageEvent += handler;
        }

        /// <summary>
        /// Walks the invocation list and removes the handler whenever an entry has the same target
        /// object and method. Removal by -= matches on target and method, so a new delegate
        /// instance for the same method still unsubscribes the old one.
        /// </summary>
        public static void UnregisterOnOutputMessage(OutputMessage handler)
        {
            if (OutputMessageEvent != null)
            {
                Delegate[] invocationList = OutputMessageEvent.GetInvocationList();
                for (int cnt = 0; cnt < invocationList.Length; cnt++)
                {
                    Delegate del = invocationList[cnt];
                    if (del.Target == handler.Target && del.Method == handler.Method)
                        OutputMessageEvent -= handler;
                }
            }
        }

        private static event OutputMessageList OutputMessageListEvent;

        /// <summary>
        /// Any exception during unregister or add is swallowed, so a failed registration leaves no
        /// trace for the caller.
        /// </summary>
        public static void RegisterOnOutputMessageList(OutputMessageList handler)
        {
            try
            {
                if (OutputMessageListEvent != null)
                    UnregisterOnOutputMessageList(handler);

                OutputMessageListEvent += handler;
            }
            catch
            {

            }
        }

        public static void UnregisterOnOutputMessageList(OutputMessageList handler)
        {
            try
            {
                if (OutputMessageListEvent != null)
                {
                    Delegate[] invocationList = OutputMessageListEvent.GetInvocationList();
                    for (int cnt = 0; cnt < invocationList.Length; cnt++)
                    {
                        Delegate del = invocationList[cnt];
                        if (del.Target == handler.Target && del.Method == handler.Method)
                            OutputMessageListEvent -= handler;
                    }
                }
            }
            catch
            {
            }
        }

        private static event RuntimeMessage RuntimeMessageEvent;

        /// <summary>
        /// Exposes the runtime-message delegate, null when there are no subscribers, the same way
        /// RuntimeLoggerShowCallback does for the show signal.
        /// </summary>
        public static RuntimeMessage RuntimeMessageCallback
        {
            get { return RuntimeMessageEvent; }
        }

        /// <summary>
        /// Same unregister-then-add pattern as the output registration, so one target/method pair
        /// is subscribed at most once.
        /// </summary>
        public static void RegisterOnRuntimeMessage(RuntimeMessage handler)
        {
            if (RuntimeMessageEvent != null)
                UnregisterOnRuntimeMessage(handler);

            RuntimeMessageEvent += handler;
        }

        public static void UnregisterOnRuntimeMessage(RuntimeMessage handler)
        {
            try
            {
                if (RuntimeMessageEvent != null)
                {
                    Delegate[] invocationList = RuntimeMessageEvent.GetInvocationList();
                    for (int cnt = 0; cnt < invocationList.Length; cnt++)
                    {
                        Delegate del = invocationList[cnt];
                        if (del.Target == handler.Target && del.Method == handler.Method)
                            RuntimeMessageEvent -= handler;
                    }
                }
            }
            catch
            {
            }
        }

        public static event BuildOutputShow BuildOutputShowEvent;

        private static event BuildOutputMessage BuildOutputMessageEvent;

        private static event BuildOutputMessageList BuildOutputMessageListEvent;

        public static void RegisterOnBuildOutputMessageList(BuildOutputMessageList handler)
        {
            if (BuildOutputMessageListEvent != null)
                UnregisterOnBuildOutputMessageList(handler);

            BuildOutputMessageListEvent += handler;
        }

        public static void UnregisterOnBuildOutputMessageList(BuildOutputMessageList handler)
        {
            if (BuildOutputMessageListEvent != null)
            {
                Delegate[] invocationList = BuildOutputMessageListEvent.GetInvocationList();
                for (int cnt = 0; cnt < invocationList.Length; cnt++)
                {
                    Delegate del = invocationList[cnt];
                    if (del.Target == handler.Target && del.Method == handler.Method)
                        BuildOutputMessageListEvent -= handler;
                }
            }
        }

        public static void RegisterBuildOutputMessageEvent(BuildOutputMessage handler)
        {
            if (BuildOutputMessageEvent != null)
                UnregisterBuildOutputMessageEvent(handler);

            BuildOutputMessageEvent += handler;
        }

        public static void UnregisterBuildOutputMessageEvent(BuildOutputMessage handler)
        {
            if (BuildOutputMessageEvent != null)
            {
                Delegate[] invocationList = BuildOutputMessageEvent.GetInvocationList();
                for (int cnt = 0; cnt < invocationList.Length; cnt++)
                {
                    Delegate del = invocationList[cnt];
                    if (del.Target == handler.Target && del.Method == handler.Method)
                        BuildOutputMessageEvent -= handler;
                }
            }
        }

        /// <summary>
        /// While LogHelper.PauseOutPut is set, neither the list nor the show signal is raised, so
        /// the messages are simply dropped.
        /// </summary>
        public static void onBuildOutputValidationMessages(List<MessageData> msgs)
        {
            if (!ConfigSuite.Log.LogHelper.PauseOutPut)
            {
                if (BuildOutputMessageListEvent != null)
                    BuildOutputMessageListEvent(msgs);

                if (OutputShowEvent != null)
                    OutputShowEvent();
            }
        }

        /// <summary>
        /// Raised regardless of either pause flag: the message goes to the build-output listeners,
        /// followed by the build-output show signal.
        /// </summary>
        public static void onBuildMessage(MessageData msg)
        {
            if (BuildOutputMessageEvent != null)
                BuildOutputMessageEvent(msg);

            if (BuildOutputShowEvent != null)
                BuildOutputShowEvent();
        }

        public static event FindTagMessage FindTagMessageEvent;

        public static event FindAllRefMessage FindAllRefMessageEvent;

        public static event ClearFindDataSet ClearFindDataSetEvent;

        /// <summary>
        /// The pause flag blocks only the message itself; OutputShowEvent still fires, unlike the
        /// validation variants, where the pause blocks both.
        /// </summary>
        public static void onOutputMessage(MessageData msg)
        {
            if (OutputMessageEvent != null && !ConfigSuite.Log.LogHelper.PauseOutPut)
                OutputMessageEvent(msg);

            if (OutputShowEvent != null)
                OutputShowEvent();
        }

        public static void onOutputValidationMessages(List<MessageData> msgs)
        {
            if (!ConfigSuite.Log.LogHelper.PauseOutPut)
            {
                if (OutputMessageListEvent != null)
                    OutputMessageListEvent(msgs);

                if (OutputShowEvent != null)
                    OutputShowEvent();
            }
        }

        /// <summary>
        /// While LogHelper.PauseLog is set, only the show signal is raised and msg is ignored. A
        /// null msg also raises only the show signal. Any exception from a listener is swallowed.
        /// </summary>
        public static void onRuntimeMessage(MessageData msg)
        {
            try
            {
                if (ConfigSuite.Log.LogHelper.PauseLog)
                {
                    if (RuntimeLoggerShowEvent != null)
                        RuntimeLoggerShowEvent();
                }
                else
                {
                    if (msg != null)
                    {
                        // Copying the event into a local first means a listener that unsubscribes
                        // between the null check and the call cannot turn the invocation into a
                        // null call.
                        RuntimeMessage evt = RuntimeMessageEvent;
                        if (evt != null)
                            evt(msg);

                        if (RuntimeLoggerShowEvent != null)
                            RuntimeLoggerShowEvent();
                    }
                    else
                    {
                        if (RuntimeLoggerShowEvent != null)
                            RuntimeLoggerShowEvent();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the message to find-tag listeners only; no show signal and no pause check.
        /// </summary>
        public static void onFindTagMessage(MessageData msg)
        {
            if (FindTagMessageEvent != null)
                FindTagMessageEvent(msg);
        }

        public static void onFindAllRefMessage(MessageData msg)
        {
            if (FindAllRefMessageEvent != null)
                FindAllRefMessageEvent(msg);
        }

        public static void onClearFindDataSet()
        {
            if (ClearFindDataSetEvent != null)
                ClearFindDataSetEvent();
        }

        /// <summary>
        /// Returns 0 only when the reference, severity, file, line and message all match, and 1
        /// otherwise, including for null or non-MessageData input. It never returns a negative
        /// value. Time, path, type and exception fields are not compared.
        /// </summary>
        public int CompareTo(Object obj)
        {
            MessageData compare = obj as MessageData;

            if (compare == null)
                return 1;

            // References are compared with Equals, so two distinct reference objects can match if
            // their type defines equality that way. Two null references count as matching.
            if (m_Reference != null)
            {
                if (compare.m_Reference == null)
                    return 1;

                if(!m_Reference.Equals(compare.m_Reference))
                    return 1;
            }
            else
            {
                if (compare.m_Reference != null)
                    return 1;
            }

            if (!m_Severity.Equals(compare.m_Severity))
                return 1;

            if (m_sFile != null)
            {
                if (compare.m_sFile == null)
                    return 1;

                if (!m_sFile.Equals(compare.m_sFile))
                    return 1;
            }
            else
            {
                if (compare.m_sFile != null)
                    return 1;
            }
            if (m_sLine != null)
            {
                if (compare.m_sLine == null)
                    return 1;

                if (!m_sLine.Equals(compare.m_sLine))
                    return 1;
            }
            else
            {
                if (compare.m_sLine != null)
                    return 1;
            }

            // string.Equals is static here, so two null messages count as equal without a null
            // check.
            if (!string.Equals(m_sMessage, compare.m_sMessage))
                return 1;

            return 0;
        }

        /// <summary>
        /// Clears fields through the shared Dispose(bool) path; no unmanaged resource is released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (!m_bDisposed)
            {
                // Only the exception text, file and line are nulled. The message, path, reference,
                // severity and date remain readable after disposal.
                if (disposing)
                {
                    m_sExceptionMessage = null;
                    m_sExceptionStackTrace = null;
                    m_sFile = null;
                    m_sLine = null;
                }
            }
        }
    }

}
