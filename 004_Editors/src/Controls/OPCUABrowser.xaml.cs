/*
 * Lets the user browse an OPC UA server's address space in a Windows Forms tree hosted in a WPF
 * dialog and pick a node id, optionally followed by method arguments joined with '#'. Each
 * connect, on opening or on refresh, parses the server text, replaces the client wrapper, loads
 * the top branch and, if a node was given, walks down to it through its browsed parents. Every
 * added node carries a single "fake" placeholder child that is swapped for real children on first
 * expand. A wait window is queued from a background task and closed by cancelling the shared token
 * once the connect work ends.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using LibUA;
using LibUA.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WPFHelpers;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeViewCancelEventArgs = System.Windows.Forms.TreeViewCancelEventArgs;
using TreeViewEventArgs = System.Windows.Forms.TreeViewEventArgs;

namespace Editors.Controls
{
    /// <summary>
    /// Lógica de interacción para OPCUABrowser.xaml
    /// </summary>
    [SupportedOSPlatform("Windows7.0")]
    public partial class OPCUABrowser : Window
    {    
        private bool _isAnonymous;
        private string _username;
        private string _password;
        private string _securityMode;
        private string _securityPolicy;
        /// <summary>
        /// Replaced on each AsyncTask call; cancelling it ends the wait window that captured its
        /// token.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;
        /// <summary>
        /// Replaced on every connect, and disconnected before replacement and when the dialog
        /// closes.
        /// </summary>
        private SVClientUaWrapper? _Client = null!;
        /// <summary>
        /// Set by AddNodesToTree when a loaded child's id text equals the requested node path;
        /// ConnectToServer2 clears it before connecting and then selects whatever it holds.
        /// </summary>
        private TreeNode? _initialNode= null;
        /// <summary>
        /// The credentials and security settings are only stored here and passed unchanged to the
        /// client wrapper on each connect; initialNode may carry "#arguments" after the node id.
        /// </summary>
        public OPCUABrowser(string serverName, string initialNode, string docName,bool isAnonymous, string username, string password,string securityMode, string securityPolicy)
        {
            InitializeComponent();
            _isAnonymous = isAnonymous;
            _username = username;
            _password = password;
            _securityMode = securityMode;
            _securityPolicy = securityPolicy;

            LoadTreeImages();
            tvItems.AfterSelect += tvItems_AfterSelect;
            btnOk.Click += BtnOk_Click;
            btnRefresh.Click += BtnRefresh_Click;
            btnCancel.Click += BtnCancel_Click;
            tvItems.BeforeExpand += tvItems_BeforeExpand;  
            // Covers closing from the title bar; after CloseDialog has already disconnected, the
            // IsConnected check skips a second disconnect.
            Closing += (s, e) => { if (_Client != null && _Client.IsConnected()) _Client.Disconnect(); };
            txtServer.Text = serverName;
            txtSelectedNode.Text = initialNode;
            ConnectToServer2(initialNode);
        }
        /// <summary>
        /// Loads children on demand: only a node whose sole child is the "fake" placeholder is
        /// filled, so nodes expanded before are not browsed again.
        /// </summary>
        void tvItems_BeforeExpand(object? sender, TreeViewCancelEventArgs e)
        {
            TreeNode parnt;
            LibUA.Core.NodeId? nodo;
            Cursor tmpCursor;
            parnt = e.Node;
            if (isFake(parnt))
            {
                tmpCursor = Mouse.OverrideCursor;
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // With a null _Client this throws inside the try and the catch returns,
                    // leaving the placeholder in place.
                    if (_Client.CheckClient())
                    {
                        // The placeholder is removed before loading; if the node has no browsable
                        // children it ends up empty and loses its expand glyph.
                        parnt.Nodes.Clear();
                        if (parnt.Tag != null)
                        {
                            nodo = LibUA.Core.NodeId.TryParse(parnt.Tag.ToString());
                            LoadBranch(parnt, nodo);
                        }
                    }
                }
                catch
                {
                    return;
                }
                finally
                {
                    Mouse.OverrideCursor = tmpCursor;
                }
            }
        }
        /// <summary>
        /// True only when the node has exactly one child whose Tag text is "fake", the marker
        /// AddNodesToTree adds.
        /// </summary>
        private bool isFake(TreeNode n)
        {          
            if (n == null)
            {
                return false;
            }
            if (n.Nodes.Count != 1)
            {
                return false;
            }
            if ((n.Nodes[0].Tag == null))
            {
                return false;
            }
            return n.Nodes[0].Tag.ToString() == "fake";
        }
        /// <summary>
        /// Runs on a thread-pool task started by AsyncTask, so the window itself is built on this
        /// window's dispatcher, where WPF objects must be created.
        /// </summary>
        protected virtual void OpenWaitWindow()
        {
            Dispatcher.BeginInvoke(WaitWindow);
        }
        /// <summary>
        /// Encodes the image as a single PNG frame and returns the encoded bytes.
        /// </summary>
        public static byte[] ByteBufferFromImage(BitmapImage imageSource)
        {
            MemoryStream ms;
            PngBitmapEncoder theBitmapEncoder;         
            ms = new MemoryStream();
            theBitmapEncoder = new PngBitmapEncoder();
            theBitmapEncoder.Frames.Add(BitmapFrame.Create(imageSource));
            theBitmapEncoder.Save(ms);
            return ms.ToArray();
        }
        /// <summary>
        /// The stream is kept as the image's StreamSource and is not disposed here.
        /// </summary>
        public static BitmapImage ImageFromBuffer(Byte[] bytes)
        {
            MemoryStream stream;
            stream = new MemoryStream(bytes);
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            return image;
        }  
        /// <summary>
        /// The order of the icons fixes the ImageList indices used elsewhere: 0 folder, 1 Editor, 2
        /// docTag (variables and array elements), 3 method, which isMethodItem tests.
        /// </summary>
        private void LoadTreeImages()
        {
            var imgList = new System.Windows.Forms.ImageList();      
            var icons = new List<System.Drawing.Icon>();
            Res.LoadBmpPackedImage("/Icons/docTag.ico", "TagsEditor");
            icons.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(Res.GetBmpPackedImageUri("/Icons/folder_classic.ico", "TagsEditor")).Stream));
            icons.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(Res.GetBmpPackedImageUri("/Icons/Editor.ico", "TagsEditor")).Stream));
            icons.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(Res.GetBmpPackedImageUri("/Icons/docTag.ico", "TagsEditor")).Stream));
            icons.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(Res.GetBmpPackedImageUri("/Icons/method.ico", "TagsEditor")).Stream));
            foreach (var i in icons)
            {
                imgList.Images.Add(i);
            }
            tvItems.ImageList = imgList;
        }
        /// <summary>
        /// Centres the wait window on the primary screen; on a 1920x1080 screen a 500x100 window
        /// gets Top = 540 - 50 = 490 and Left = 960 - 250 = 710.
        /// </summary>
        private void WaitWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Window? btn;
            double l, a, alt, larg;
            btn = sender as Window;
            if (btn == null)
            {
                return;
            }
            l = SystemParameters.PrimaryScreenWidth;
            a = SystemParameters.PrimaryScreenHeight;
            alt = btn.Height;
            larg = btn.Width;
            btn.Top =a / 2 - alt / 2;
            btn.Left = l / 2 - larg / 2;
        }
  
        /// <summary>
        /// The text box value, which for a method is the node id followed by "#"-separated argument
        /// values.
        /// </summary>
        public string SelectedNode => txtSelectedNode.Text;
        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {           
            // The whole tree is rebuilt; the current text, arguments included, becomes the node to
            // find again.
            tvItems.Nodes.Clear();
            ConnectToServer2(txtSelectedNode.Text);
        }
        /// <summary>
        /// Cancels any previous wait before starting a new one, so at most the latest token keeps a
        /// wait window open.
        /// </summary>
        private void AsyncTask()
        {
            if (_cancellationTokenSource != null)
            {
                StopAsyncTask();
            }
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            // If the token is cancelled before the task is scheduled, Task.Run does not start
            // OpenWaitWindow and no wait window appears.
            Task.Run(OpenWaitWindow, _cancellationToken);
        }
        /// <summary>
        /// Cancelling makes the running WaitWindow loop throw and close its window; any exception
        /// from Cancel is ignored.
        /// </summary>
        private void StopAsyncTask()
        {
            try
            {
                _cancellationTokenSource.Cancel();
            }
            catch (Exception)
            {                
            }
        }
        /// <summary>
        /// Expects the server text as host:port/path, using only the first two colon-separated
        /// parts; with no colon the whole text is the host and the port stays 9001 with an empty
        /// path.
        /// </summary>
        private void ConnectToServer(string nodeId)
        {
            try
            {
                var ServerAddress = "127.0.0.1"; 
                var ServerPort = 9001;
                var endpointPath = "";
                var hostUrl = txtServer.Text;
                var hostUrlParts = hostUrl.Split(':');
                if (hostUrlParts.Length > 1)
                {
                    ServerAddress = hostUrlParts[0];
                    string serverPort = hostUrlParts[1];
                    int idx = serverPort.IndexOf("/");
                    if (idx >= 0)
                    {
                        endpointPath = serverPort.Substring(idx + 1);
                        serverPort = serverPort.Substring(0, idx);
                    }                         
                    // A port that does not parse sets ServerPort to 0, as int.TryParse does on
                    // failure, rather than keeping 9001.
                    int.TryParse(serverPort, out ServerPort );
                }
                else
                {
                    ServerAddress = hostUrlParts[0];
                }
                // The old connection is dropped before a new wrapper replaces the field, so only
                // one client is open at a time.
                if (_Client != null && _Client.IsConnected())
                {
                    _Client.Disconnect();
                }
                _Client = new SVClientUaWrapper(ServerAddress, ServerPort, endpointPath, 120, _isAnonymous, _username, _password, _securityMode, _securityPolicy, false, "", null, null, 0);
                if (_Client.IsConnected())
                {
                    // Create the root node
                    TreeNode rootNode = new TreeNode("Server UA");                              
                    rootNode.ImageIndex = 1;
                    // Without a target only the top branch (numeric node 84 in namespace 0) is
                    // loaded; with a target LoadNodeFromPath loads that branch itself before
                    // descending.
                    if (string.IsNullOrEmpty(nodeId))
                    {
                        var initialNode = new LibUA.Core.NodeId(84u);
                        LoadBranch(rootNode, initialNode, nodeId);
                    }
                    tvItems.Nodes.Add(rootNode);
                    if (!string.IsNullOrEmpty(nodeId))
                        LoadNodeFromPath(rootNode, nodeId);
                    _Client.KeepAlive();
                }
                else
                {
                    // On a failed connect the status code is shown in the selected-node box
                    // instead of a node id.
                    txtSelectedNode.Text = (_Client.GetStatusCode()).ToString();
                }

            }
            catch (System.Exception ex)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }
        }
        /// <summary>
        /// Rebuilds the chain from the top branch down to nodePath: FindParents collects ancestors
        /// nearest first, then the loop walks them from the farthest one, reloading and expanding
        /// each level.
        /// </summary>
        private void LoadNodeFromPath(TreeNode treeviewNodeToAttach, string nodePath)
        {
            List<NodeId> nodesPath;
            int idx;
            NodeId nodRebuscar;
            bool encontrado;
            TreeNode? nodo;
            nodesPath = new List<NodeId>();
            var targetNode = LibUA.Core.NodeId.TryParse(nodePath);
            FindParents(nodesPath, targetNode);
            var rootId = new LibUA.Core.NodeId(84u);
            LoadBranch(treeviewNodeToAttach, rootId, nodePath);
            nodo = treeviewNodeToAttach;
            // For a target T whose parents are P1 and then P2 above it, nodesPath is [P1, P2], so
            // P2 is opened first and loading P1's children creates T, which AddNodesToTree records
            // in _initialNode.
            for (idx = nodesPath.Count - 1; idx >= 0; idx--)
            {
                nodRebuscar = nodesPath[idx];
                encontrado = false;
                if (nodo != null)
                {
                    foreach (TreeNode child in nodo.Nodes)
                    {
                        if (child.Tag == null)
                        {
                            continue;
                        }
                        if (child.Tag.ToString() == nodRebuscar.ToString())
                        {
                            nodo = child;
                            encontrado = true;
                            break;
                        }
                    }
                }
                // Stops at the first ancestor missing among the loaded children; the levels above
                // stay expanded.
                if (!encontrado)
                {
                    return;
                }
                // Clears the placeholder, or earlier children, so the branch is not loaded twice.
                nodo.Nodes.Clear();
                LoadBranch(nodo, nodRebuscar, nodePath);
                nodo.Expand();
            }
        }
        /// <summary>
        /// Follows inverse references upward, appending the first Object or Variable parent of each
        /// result and recursing on it; the recursion ends when no such parent remains or only
        /// "Root" or "Types" is found.
        /// </summary>
        private void FindParents(List<NodeId> nodesPath, NodeId nodeId)
        {
            foreach (LibUA.Core.BrowseResult result in _Client.Browse(nodeId, false, LibUA.Core.BrowseDirection.Inverse))
            {
                foreach (LibUA.Core.ReferenceDescription rf in result.Refs)
                {
                    if (rf != null)
                    {
                        if (rf.NodeClass == LibUA.Core.NodeClass.Object || rf.NodeClass == LibUA.Core.NodeClass.Variable)
                        {
                            if (rf.DisplayName.Text != "Root" && rf.DisplayName.Text != "Types")
                            {
                                NodeId parentId = LibUA.Core.NodeId.TryParse(rf.TargetId.ToString());
                                nodesPath.Add(parentId);
                                FindParents(nodesPath, parentId);
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds one child per element of the node's array value, then one per forward-browsed
        /// reference; any error is logged with the node, branch text and server and leaves the
        /// branch partly filled.
        /// </summary>
        private void LoadBranch(TreeNode nodeToAttach, NodeId nodeId, string nodePath = null!)
        {
            try
            {
                TreeNode nodo;
                int count = GetChildrenCount(nodeId);
                for (int i = 0; i < count; i++)
                {
                    // For a node "Values" holding a 3-element array this adds "Values[0]" to
                    // "Values[2]", tagged with the node id plus the same index, without
                    // placeholders so they cannot be expanded.
                    nodo = new TreeNode(nodeToAttach.Text + "[" + i.ToString() + "]");
                    nodo.Tag = nodeId.ToString() + "[" + i.ToString() + "]";
                    nodo.ImageIndex = 2; nodo.SelectedImageIndex = 2;
                    nodeToAttach.Nodes.Add(nodo);
                }
                var nodesFound = _Client.Browse(nodeId, true, LibUA.Core.BrowseDirection.Forward);
                if (nodesFound.Length == 0)
                {
                    return;
                }
                AddNodesToTree(nodesFound, nodeToAttach, nodeId, nodePath);
            }
            catch (Exception ex)
            {
                var msg = new Kernel.Messages.MessageData(string.Format(StringTable.OpcUaClient_Error_Browse, nodeId?.ToString(), nodeToAttach?.Text, txtServer.Text, ex.Message), "Opc Ua Client");
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.CriticalError, msg);
            }
        }
        /// <summary>
        /// Adds a tree node for each Object, Variable or Method reference, following continuation
        /// points until the server returns none.
        /// </summary>
        private void AddNodesToTree(LibUA.Core.BrowseResult[] resultados, TreeNode treviewNodeToAttach, NodeId nodeId, string nodePath)
        {
            List<string> agregados;           
            TreeNode nuevoNodo;
            TreeNode fakeNode;
            if (resultados == null)
            {
                return;
            }
            foreach (var result in resultados)
            {
                // The duplicate check is per BrowseResult, so a name repeated across continuation
                // pages is added again.
                agregados = new List<string>();
                foreach (var rf in result.Refs)
                {                  
                    if (rf == null)
                    {
                        continue;
                    }
                    if (rf.NodeClass == LibUA.Core.NodeClass.Object || rf.NodeClass == LibUA.Core.NodeClass.Variable || rf.NodeClass == LibUA.Core.NodeClass.Method)
                    {
                        if (rf.DisplayName.Text != "Root" && rf.DisplayName.Text != "Types" && !agregados.Contains(rf.DisplayName.Text))
                        {
                            nuevoNodo = new TreeNode(rf.DisplayName.Text);
                            nuevoNodo.Tag = (rf.TargetId == null ? "" : rf.TargetId.ToString());
                            // Matching is by exact id text, so the target is found only if its
                            // TargetId prints the same as the path string.
                            if (!string.IsNullOrEmpty(nodePath) && rf.TargetId != null)
                            {                                       
                                if (nodePath == rf.TargetId.ToString())
                                {
                                    _initialNode = nuevoNodo;
                                }
                            }
                            // Checks run in order: a Method reference directly under numeric node
                            // 85 of namespace 0 gets icon 1, so isMethodItem does not treat it as
                            // a method.
                            if (rf.NodeClass == LibUA.Core.NodeClass.Variable)
                            {
                                nuevoNodo.ImageIndex = 2; nuevoNodo.SelectedImageIndex = 2;
                            }
                            else if (nodeId.NamespaceIndex == 0 && nodeId.NumericIdentifier == 85u)
                            {
                                nuevoNodo.ImageIndex = 1; nuevoNodo.SelectedImageIndex = 1;
                            }
                            else if (rf.NodeClass == LibUA.Core.NodeClass.Method)
                            {
                                nuevoNodo.ImageIndex = 3; nuevoNodo.SelectedImageIndex = 3;
                            }
                            else
                            {
                                nuevoNodo.ImageIndex = 0; nuevoNodo.SelectedImageIndex = 0;
                            }
                            // The placeholder gives every node an expand glyph before its children
                            // are known; tvItems_BeforeExpand replaces it.
                            fakeNode = new TreeNode("");
                            fakeNode.Tag = "fake";
                            nuevoNodo.Nodes.Add(fakeNode);
                            treviewNodeToAttach.Nodes.Add(nuevoNodo);
                            agregados.Add(rf.DisplayName.Text);
                        }
                    }
                }
                // Fetches the next page with BrowseNext and appends it to the same parent through
                // recursion.
                if (result.ContinuationPoint != null)
                {
                    var cp = new List<byte[]>() { result.ContinuationPoint };                          
                    var unmlResultados = _Client.BrowseNext(cp, false);                          
                    AddNodesToTree(unmlResultados, treviewNodeToAttach, nodeId, nodePath);
                }
            }
        }
        /// <summary>
        /// Returns the element count of the first value that _Client.Read returns for the node, and
        /// 0 for a missing client or node, an empty read or a non-array value.
        /// </summary>
        private int GetChildrenCount(NodeId nodeId)
        {
            LibUA.Core.DataValue[]? atributos;
            Array? NumElem;
            LibUA.Core.DataValue dv;
            if (_Client == null)
            {
                return 0;
            }
            if (nodeId == null)
            {
                return 0;
            }
            atributos = _Client.Read(nodeId);
            if (atributos == null)
            {
                return 0;
            }
            if (atributos.Length == 0)
            {
                return 0;
            }
            dv = atributos[0];
            if (dv == null)
            {
                return 0;
            }
            NumElem = dv.Value as Array;
            if (NumElem == null)
            {
                return 0;
            }
            return NumElem.Length;
        }     
        /// <summary>
        /// Same as BtnRefresh_Click: the "#" part of the text is split off again by
        /// ConnectToServer2.
        /// </summary>
        private void BtnRefresh_Click_1(object sender, RoutedEventArgs e)
        {            
            tvItems.Nodes.Clear();
            ConnectToServer2(txtSelectedNode.Text);
        }
        /// <summary>
        /// Copies the selected node's tag into the text box; for a method it shows the method
        /// button and ends the text with a single "#" ready for arguments.
        /// </summary>
        private void tvItems_AfterSelect(object? sender, TreeViewEventArgs e)
        {
            TreeNode n;
            n = tvItems.SelectedNode;
            if (n != null)
            {
                txtSelectedNode.Text = (n.Tag == null ? "" : n.Tag.ToString());
            }
            if (isMethodItem(n))
            {
                btnMethod.Visibility = Visibility.Visible;
                if (!txtSelectedNode.Text.EndsWith("#"))
                {
                    txtSelectedNode.Text += "#";
                }
                return;
            }
            // Any other node selected here is switched to icon 2.
            n.ImageIndex = 2;
            btnMethod.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Icon index 3, set only by AddNodesToTree for methods, is the only marker of a method
        /// node.
        /// </summary>
        private bool isMethodItem(TreeNode n)
        {            
            if (n == null)
            {
                return false;
            }
            return n.ImageIndex == 3;
        }
        /// <summary>
        /// Splits off the "#" arguments, connects on the dispatcher while the wait window is shown,
        /// then selects the found node and puts the arguments back into the text box.
        /// </summary>
        private void ConnectToServer2(string nodeId)
        {
            string args = nodeId;
            // For "ns=2;s=M#5#abc" the node id becomes "ns=2;s=M" and args keeps "#5#abc".
            if (nodeId.Contains("#"))
            {
                nodeId = nodeId.Split("#")[0];
                args = args.Substring(nodeId.Length);
            }
            else
            {
                args = "";
            }
            AsyncTask();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                TreeNode nodo;
                try
                {
                    _initialNode = null;
                    ConnectToServer(nodeId);
                    if (_initialNode != null)
                    {
                        // Expands every ancestor below the top "Server UA" node; the top node
                        // itself is not expanded here.
                        nodo = _initialNode.Parent;
                        while (nodo.Parent != null)
                        {
                            nodo.Expand();
                            nodo = nodo.Parent;
                        }
                        // Selecting fires tvItems_AfterSelect, which rewrites the text as the tag
                        // plus "#" for a method, so appending "5#abc" restores "ns=2;s=M#5#abc".
                        tvItems.SelectedNode = _initialNode;
                        _initialNode.Checked = true;
                        tvItems.Focus();
                        if (!string.IsNullOrEmpty(args))
                        {
                            if (args.StartsWith("#"))
                            {
                                args = args.Substring(1);
                            }
                            txtSelectedNode.Text += args;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, ex);
                }
                finally
                {
                    // Runs even when connecting fails, so the wait window always closes.
                    StopAsyncTask();
                }
            }));
        }
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {          
            CloseDialog(false);
        }
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {           
            CloseDialog(true);
        }
        /// <summary>
        /// Disconnects and detaches the handlers before setting DialogResult, so no tree event runs
        /// against the closed client.
        /// </summary>
        private void CloseDialog(bool ok)
        {
            if (_Client != null && _Client.IsConnected())
            {
                _Client.Disconnect();
            }
            btnRefresh.Click -= BtnRefresh_Click;
            btnOk.Click -= BtnOk_Click;
            btnCancel.Click -= BtnCancel_Click;
            tvItems.AfterSelect -= tvItems_AfterSelect;
            tvItems.BeforeExpand -= tvItems_BeforeExpand;            
            DialogResult = ok;            
            Close();          
        }
        /// <summary>
        /// Fills the method's input arguments from the "#" values in the text box, lets the user
        /// edit them, and writes back the tag followed by each value prefixed with "#".
        /// </summary>
        private void btnMethod_Click(object sender, RoutedEventArgs e)
        {
            TreeNode n;
            List<LibUA.MethodItem> inputArguments;
            string[] ids;
            string id, id2;

            n = tvItems.SelectedNode;
            if (n == null)
            {
                return;
            }
            if (!isMethodItem(n))
            {
                return;
            }
            if (_Client == null)
            {
                return;
            }
            if (n.Tag == null)
            {
                return;
            }
            string tag = n.Tag.ToString();
            // The argument list comes from the server by the method's node id, not from the text
            // box.
            inputArguments = _Client.GetMethodInfo(n.Tag.ToString());
            ids = txtSelectedNode.Text.Split("#");
            for (int i = 0; i < ids.Length; i++)
            {
                id2 = ids[i];
                if (i == 0)
                {
                    continue;
                }
                // Entry i after the first "#" goes to argument i-1; extra values are ignored and
                // missing ones leave the argument unchanged.
                if (inputArguments.Count > i - 1)
                {
                    inputArguments[i - 1].Value = id2;
                }
            }
            Editors.Dialogs.OpcUaMethodConfigDlg _OpcUaMethodConfigDlg = new Editors.Dialogs.OpcUaMethodConfigDlg(tag, inputArguments);
            var bRes = _OpcUaMethodConfigDlg.ShowDialog();
            // On cancel the text box keeps its previous value.
            if (!bRes.Value)
            {
                return;
            }
            id = "";
            // With edited values 7 and "x" the text becomes "ns=2;s=M#7#x".
            foreach (var item in inputArguments)
            {
                id = id + "#" + item.Value;
            }
            txtSelectedNode.Text = tag + id;
        }
        /// <summary>
        /// Shows a borderless window with an indeterminate progress bar and keeps it open until the
        /// token it captured is cancelled.
        /// </summary>
        private void WaitWindow()
        {
            Grid grid;
            TextBlock text;
            // This wait's own token: a later AsyncTask replaces the field with a new one.
            CancellationToken token = _cancellationToken;
            Window? wnd = null;
            try
            {
                // A wait already cancelled before this runs builds no window.
                token.ThrowIfCancellationRequested();
                wnd = new Window();
                wnd.Loaded += WaitWindow_Loaded;
                wnd.Tag = null;
                ConfigurationHelper.SetWindowImage(wnd, "Suite");
                wnd.WindowStyle = WindowStyle.None;
                // The user cannot close the wait window; it closes once the wait is cancelled.
                wnd.Closing += (s, e) => e.Cancel = !token.IsCancellationRequested;
                wnd.Height = 100;
                wnd.Width = 500;
                wnd.Topmost = false;
                wnd.Style = new Style();
                grid = new Grid();
                text = new TextBlock();
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.Text = StringTable.OPC_UA_Browser_Wait;
                ProgressBar progress = new ProgressBar();
                progress.Height = 20;
                progress.Width = 450;
                progress.IsIndeterminate = true;
                grid.Children.Add(text);
                grid.Children.Add(progress);
                wnd.Content = grid;
                // A second check avoids showing a window whose wait ended while it was being
                // built.
                token.ThrowIfCancellationRequested();
                wnd.Show();
                // Calls WPFHelper.DoEvents and sleeps 500 ms per pass until cancellation throws.
                while (true)
                {
                    token.ThrowIfCancellationRequested();
                    WPFHelper.DoEvents();
                    Thread.Sleep(500);
                }
            }
            catch (OperationCanceledException)
            {
                // Once the token is cancelled the Closing handler no longer blocks, so this closes
                // the window.
                wnd?.Close();
            }
            catch (Exception ex)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.CriticalError, ex);
            }
        }
    }
}
