/*
 * Connects the tag integration dialog to an OPC UA server, shows the server's address space as a
 * tree, and turns the selected tags into integration items. Connect splits the server text into
 * host, port and identity, opens the client wrapper, browses the root node and binds it to the
 * tree view. BrowseNode loads one node's children, using the node's writable flag as an "already
 * browsed" marker and its documentation field as the node id. LoadTags needs a connected client
 * and adds one item to Tags for each usable selected tag.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using LibUA;
using LibUA.Core;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private void Connect()
        {
            // Any exception while connecting or browsing the root is logged as an error, and its
            // message is shown in both the status line and the error box.
            try
            {
                BrowsedNodes.Clear();
                NodeAttributes.Clear();

                SetBrowserStatus("Connecting to " + tbServerName.Text);

                // These defaults apply when parts are missing. For example, "host:4840/abc" gives
                // host "host", port 4840 and identity "abc", and plain "host" keeps port 9001 and
                // an empty identity. A port that fails to parse becomes 0 through TryParse.
                var servername = "127.0.0.1";
                var port = 9001;
                var identity = "";
                var serverparts = tbServerName.Text.Split(':');
                if (serverparts.Length > 1)
                {
                    servername = serverparts[0];
                    var sPort = serverparts[1];
                    var separator = sPort.IndexOf("/");
                    if (separator >= 0)
                    {
                        identity = sPort.Substring(separator + 1);
                        var trimmedPort = sPort.Substring(0, separator);
                        int.TryParse(trimmedPort, out port);
                    }
                    else
                    {
                        int.TryParse(sPort, out port);

                    }
                }
                else
                {
                    servername = serverparts[0];
                }

                uaClient = new LibUA.SVClientUaWrapper(servername, port, identity, 120, UseSecurity, UserName, Password, CertificatePath, PrivateKeyPath, false, "", null, null, 0);

                // A failed connection shows the wrapper's status code and stops before any tree is
                // built.
                if (!uaClient.IsConnected())
                {
                    tbConnectionError.Text = uaClient.GetStatusCode().ToString();
                    SetBrowserStatus("Connection failed: " + uaClient.GetStatusCode().ToString());
                    return;
                }

                tbConnectionError.Text = "";
                SetBrowserStatus("Connected. Loading browser tree...");

                // Numeric id 84 is the standard OPC UA Root folder.
                var rootNodeId = new NodeId(84u);
                var rootNode = new OpcUaTagIntegrationDlg.BrowseNode3
                {
                    Name = "Server UA"
                };
                rootNode.SetDescription("Server UA");
                // The id string is stored as documentation because BrowseNode parses it back with
                // NodeId.TryParse, so it must round-trip.
                rootNode.SetDocumentation(rootNodeId.ToString());
                rootNode.SetNodeClass(LibUA.Core.NodeClass.Object);
                rootNode.DisplayType = "";
                // The root's children are loaded before the tree is bound, so the status text
                // below can report their count.
                BrowseNode(rootNode);
                tvTreeIntegration.ItemsSource = new ObservableCollection<OpcUaTagIntegrationDlg.BrowseNode3> { rootNode };

                uaClient.KeepAlive();

                SetBrowserStatus("Connected. Root nodes: " + rootNode.Children.Count.ToString());

            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.ERROR, ex);
                SetBrowserStatus("Connection/browser error: " + ex.Message);
                tbConnectionError.Text = ex.Message;
            }

        }
        /// <summary>
        /// Returns silently without a client, a connection or a selection. Entries with an empty
        /// Tag or Item are skipped.
        /// </summary>
        private void LoadTags()
        {
            if (uaClient == null)
            {
                return;
            }

            if (!uaClient.IsConnected())
            {
                return;
            }

            if (SelectedTags == null)
            {
                return;
            }

            foreach (var tag in SelectedTags)
            {
                if (tag == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(tag.Tag))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(tag.Item))
                {
                    continue;
                }

                // The array index is removed before the path is resolved. The out values supply
                // the data type, the element count and the dimension metadata.
                var itemPath = StripArrayIndex(tag.Item);
                BuildOpcUaComparisionString(itemPath, out var tagSv, out var type, out var valueArray, out var separatorIndex, out var valueIndex, out var errorCode, out var quality);
                var integrationItem = new TagIntegrationOpcUaItem(tag.Tag, GetTagDataType(tag.Tag, type), tag.Item, tagSv, "");
                // The quantity is at least 1: a count of 0 gives "1" and a count of 5 gives "5".
                integrationItem.Comm["Quantity"] = Math.Max(valueArray, 1).ToString();
                SetArrayDimensionMeta(integrationItem.Comm, separatorIndex, valueIndex, errorCode, quality);
                Tags.Add(integrationItem);
            }

            UpdateTagCountText();
        }
        private void BrowseNode(OpcUaTagIntegrationDlg.BrowseNode3 e)
        {
            if (e == null)
            {
                return;
            }

            // A node already marked writable has been browsed, so repeated calls return without a
            // new request.
            if (e.GetIsWritable())
            {
                return;
            }

            if (uaClient == null)
            {
                return;
            }

            if (!uaClient.CheckClient())
            {
                return;
            }

            // The node is marked before the request, so a failed or empty browse is not retried on
            // later calls.
            e.SetIsWritable(true);
            e.Children.Clear();

            // If the stored id does not parse, the node is left with no children.
            var nodeId = NodeId.TryParse(e.GetDocumentation());
            if (nodeId == null)
            {
                return;
            }

            try
            {
                SetBrowserStatus("Browsing " + e.Name + "...");
                var res = uaClient.Browse(nodeId, true, BrowseDirection.Forward);
                // Success is judged by the client's LastBrowseStatus after the call, not by the
                // returned result.
                if (IsStatusGood((uint)uaClient.LastBrowseStatus))
                {
                    BrowseNodes(res, e);
                    SetBrowserStatus("Browsed " + e.Name + ": " + e.Children.Count + " children");
                }
                else
                {
                    var status = FormatStatusCode((uint)uaClient.LastBrowseStatus);
                    tbConnectionError.Text = status;
                    SetBrowserStatus("Browse failed at " + e.Name + ": " + status);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only as warnings and, unlike a bad status, leave the error
                // box unchanged.
                var message = string.Format(StringTable.OpcUaClient_Error_Browse, e.GetDocumentation(), e.Name, tbServerName.Text, ex.Message);
                Logger.Log(LogLevel.MessageSeverity.WARNING, new MessageData(message, "Opc Ua Client"));
                SetBrowserStatus("Browse error at " + e.Name + ": " + ex.Message);
            }
        }

    }
}
