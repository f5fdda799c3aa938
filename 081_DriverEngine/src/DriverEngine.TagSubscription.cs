/*
 * Both methods find a driver document by building its path from the driver root, the device folder
 * and the driver name, switching backslashes to forward slashes and looking it up in
 * documentsByPath; paths with no document are ignored. ConfigureTagSubscription then takes one of
 * three routes: trigger mode sets the read or write trigger and subscribes to the named tag, timed
 * reading restarts the refresh timer, and anything else toggles tag-change subscriptions for each
 * type string registered for the document. NotifyDocumentChanged reopens a found document.
 */
using System;
using System.Collections.Generic;
using Editors;
using DriverEditor;
using Kernel;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.Helpers;

namespace DriverEngine
{
    /// <summary>
    /// Driver 核心引擎，提供执行模块所需的接口使用
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
		/// <summary>
		/// 设置驱动相关的参数
		/// </summary>
		/// <param name="driverName">驱动名称（完整名称）</param>
        /// <param name="parentFolderName">设备名称（文件夹名称）</param>
		/// <param name="isRead">是否为变量读取（否则为变量写入）</param>
		/// <param name="isEnable">是否启用</param>
		/// <param name="isTrigger">是否为触发方式</param>
		/// <param name="tag">触发变量或刷新时间</param>
        void ConfigureTagSubscription(string driverName, string parentFolderName, bool isRead, bool isEnable, bool isTrigger, string tag)
        {
            // Backslashes become forward slashes so the key matches the form used in
            // documentsByPath.
            string fullPath = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(parentFolderName, driverName))).Replace('\\', '/');
            DriverDocument? document = null;
            if (documentsByPath.ContainsKey(fullPath))
            {
                document = documentsByPath[fullPath];
            }
            if (document == null)
            {
                return;
            }
            if (isTrigger)
            {
                if (isRead)
                {
                    document.IsTriggerRead = isEnable;
                    // Disabling clears the stored trigger tag, but the tag argument itself still
                    // reaches SubscribeTag below, with isEnable false.
                    document.TriggerRead = isEnable ? tag : "";
                }
                else
                {
                    document.IsTriggerWrite = isEnable;
                    document.TriggerWrite = isEnable ? tag : "";
                }
                // With an empty tag only the flags change and no subscription call is made.
                if (string.IsNullOrEmpty(tag))
                {
                    return;
                }
                document.SubscribeTag(this, isEnable, tagEventsByName, tag, isRead ? "Read" : "Write", -1, -1, -1, -1);
                return;
            }
            if (isRead)
            {
                // The timer is stopped before RefreshTime may change, both when it was already in
                // refresh mode and when refreshing is being turned off.
                if (document.IsRefreshTimeRead || !isEnable)
                {
                    StopRefreshTimer(document);
                }
                document.IsRefreshTimeRead = isEnable;
                // A non-numeric tag keeps the previous interval: "500" sets RefreshTime to 500,
                // while "abc" leaves it unchanged.
                if (int.TryParse(tag, out int refreshTime))
                {
                    document.RefreshTime = refreshTime;
                }
                if (!isEnable)
                {
                    return;
                }
                StartRefreshTimer(document);
                return;
            }
            // Only writes that are not trigger-driven reach this point; the flag is set even when
            // no type strings exist and the method returns.
            document.IsTagChanged = isEnable;
            if (!typeStringsByDocument.ContainsKey(document))
            {
                return;
            }
            // driverName is replaced by the document's partial path, with tabs turned into
            // slashes, and passed to every subscription.
            driverName = Paths.GetParcialPath(document.FullName);
            if (!string.IsNullOrEmpty(driverName))
            {
                driverName = driverName.Replace("\t", "/");
            }
            foreach (ITypeString typeString in typeStringsByDocument[document])
            {
                SubscribeTagChanges(document, typeString, driverName, isEnable, -1);
            }
        }
		/// <summary>
		/// 新建驱动
		/// </summary>
		/// <param name="driverName">驱动名称</param>
		/// <param name="parentFolderName">设备名称（文件夹名称）</param>
		/// <param name="lastEditTime">最后编辑时间</param>
        void NotifyDocumentChanged(string? driverName, string parentFolderName, Dictionary<string, string> lastEditTime)
        {
            string fullPath = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(parentFolderName, driverName))).Replace('\\', '/');
            DriverDocument? document = null;
            if (documentsByPath.ContainsKey(fullPath))
            {
                document = documentsByPath[fullPath];
            }
            if (document != null)
            {
                // The document's own Name is used, not the driverName argument.
                OpenDocument(document.Name, parentFolderName);
            }
        }
    }
}
