/*
 * Part of AbstractDocument with its static setup and a nested serializable group item, which
 * stores a connection URI and a tag's full path as strings and builds the matching objects on each
 * read.
 */
using Kernel;
using System;
using System.Runtime;
using System.Runtime.Serialization;
using System.Windows.Controls;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers;

namespace Editors
{
    /// <summary>
    /// 文档是保存和打开的最小单位,从该类派生的每个类都包含其特有的配置及默认的后缀名。
    /// </summary>
    public abstract partial class AbstractDocument : IDocument
    {
        #region 静态启动器

        /// <summary>
        /// Runs once before the type is first used, so the static field is set before any member
        /// reads it.
        /// </summary>
        static AbstractDocument() {
            gAQ9CGVPxe0 = "SV_AbstractDocument_Open_lock";
        }
        #endregion

        /// <summary>
        /// Only the two string fields are persisted; DataContractSerializer skips constructors, so
        /// a deserialized item may hold null in either.
        /// </summary>
        [DataContract(Name = "GroupItem", Namespace = "Editors")]
        private class GroupItem : IGroupItem, System.IDisposable {
            [DataMember(Name = "Uri")]
            private string _uri;
            [DataMember(Name = "TagName")]
            private string _tagName;

            /// <summary>
            /// Each get builds a new CommURI from the stored string; set keeps only value.Uri.
            /// </summary>
            public ICommURI CommUri { get => new CommURI(this._uri); set => this._uri = value.Uri; }

            /// <summary>
            /// 存储的值为变量的完整路径。包括IO设备路径及区域路径。
            /// </summary>
            public string TagName { get => this._tagName; set => this._tagName = value; }
            /// <summary>
            /// Resolved through TagManager on every read rather than cached, so it always follows
            /// the current TagName.
            /// </summary>
            public ITag Tag { get => TagManager.GetFromFullPath(TagName, false); }

            private bool IsDisposed = false;
            public void Dispose() {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing) {
                // This guard makes a repeated Dispose call do nothing.
                if (this.IsDisposed) return;

                if (disposing) {
                    this._uri = null;
                    this._tagName = null;
                }

                IsDisposed = true;
            }

            /// <summary>
            /// Only the tag path gets an empty default; the URI stays null until assigned.
            /// </summary>
            public GroupItem() {
                this._tagName = string.Empty;
            }
        }
    }
}
