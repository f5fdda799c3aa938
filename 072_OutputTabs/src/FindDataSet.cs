/*
 * Holds one result row (message, type, info, file and an opaque reference); Browsable(false) hides
 * Type, Reference and IsUDT from property-grid views.
 */
using System;
using System.ComponentModel;
using Kernel.Messages;
using System.Windows;

namespace OutputTabs
{
    public class FindDataSet : IDisposable
    {
        string message; public string Message { get => message; set => message = value; }
        MessageType type; [Browsable(false)] public MessageType Type { get => type; set => type = value; }
        string info; public string Info { get => info; set => info = value; }
        string file; public string File { get => file; set => file = value; }
        object reference; [Browsable(false)] public object Reference { get => reference; set => reference = value; }
        bool isUdt; [Browsable(false)] public bool IsUDT { get => isUdt; set => isUdt = value; }

        #region IDisposable Support
        /// <summary>
        /// Only nulls the reference-typed fields so the row no longer holds its text or referenced
        /// object; Type and IsUDT keep their values.
        /// </summary>
        public void Dispose()
        {
            message = null;
            info = null;
            file = null;
            reference = null;
        }
        #endregion
    }//cls
}//ns
