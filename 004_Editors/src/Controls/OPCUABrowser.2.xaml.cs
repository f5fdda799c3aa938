/*
 * Lets the user browse an OPC UA server's address space in a WinForms tree hosted inside a WPF
 * window, and pick a node id that is returned through SelectedNode. The constructor stores the
 * credentials and calls Load_Addresses. That method parses the server text, connects through
 * SVClientUaWrapper and builds the tree root, walking down to a preselected node if one is given.
 * Meanwhile a wait window runs in a dispatcher callback until its cancellation token fires.
 * Children are loaded lazily: each added node gets one placeholder child tagged "fake", and
 * BeforeExpand replaces it with real browse results. Method nodes carry their argument values in
 * the text box as "#"-separated parts after the node id, and the shared client in ua is
 * disconnected on OK, Cancel or window closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WPFHelpers.Controls;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Kernel.Messages;
using Kernel.Engine;
using Kernel.Helpers.Drivers;
using Kernel;
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.RWAccess;
using Errors.Dialogs;
using ConfigSuite.Security;
using WPFHelpers;
using System.IO;
using System.Reflection;
using Kernel.Helpers;
using LibUA;
using System.Runtime.Versioning;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using System.Security.Cryptography;
using StringTable = ConfigSuite.Internationalization.StringTable;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Editors.Controls
{
    /// <summary>
    /// Selettore di Opc UA
    /// </summary>
    [SupportedOSPlatform("Windows7.0")]
    public partial class OPCUABrowser : System.Windows.Window
    {
        #region Parameters

		/// <summary>
		/// Connection options kept unchanged and passed to a new SVClientUaWrapper each time
		/// ConnectToServer runs.
		/// </summary>
		bool anonymous;
		string username;
		string password;
		string securityMode;
		string securityPolicy;

		/// <summary>
		/// Token source of the current wait window; StartWaitWindow replaces it and StopWaitWindow
		/// cancels it.
		/// </summary>
		CancellationTokenSource ctss;
		CancellationToken ct;
		
		/// <summary>
		/// Current client, null until the first ConnectToServer and replaced on every refresh.
		/// </summary>
		SVClientUaWrapper ua;
		
		/// <summary>
		/// Set by GetChildNodesOf when a browsed target id equals the node being searched for;
		/// Load_Addresses resets it before connecting and selects it afterwards.
		/// </summary>
		TreeNode curNode = null;
		#endregion

        #region Constructor

       public OPCUABrowser(string serverName, string initialNode,string docName, bool isAnonymous, string username, string password, string securityMode, string securityPolicy)
        {	
            InitializeComponent();
			
			anonymous = isAnonymous;
			this.username = username;
			this.password = password;
			this.securityMode = securityMode;
			this.securityPolicy = securityPolicy;
			
			this.txtServer.Text = serverName;

            btnRefresh.Click += new RoutedEventHandler(btnRefresh_Click);
			
			tvItems.BeforeExpand += new TreeViewCancelEventHandler(tvItems_BeforeExpand);
			tvItems.AfterSelect += new TreeViewEventHandler(tvItems_AfterSelect);
			
			this.txtSelectedNode.Text = initialNode;

            btnOk.Click += new RoutedEventHandler(btnOk_Click);
            btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
            // Closing through the title bar also ends the session, not only the OK and Cancel
            // buttons.
            Closing += (s, e) => { if (ua != null && ua.IsConnected()) ua.Disconnect(); };
			
			// The image list must exist before Load_Addresses, because every tree node refers to
			// it by image index.
			Load_ImageList();
			Load_Addresses(initialNode);
			
        }
		#endregion
		
		void tvItems_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			TreeNode node = e.Node;
			// Only a node whose sole child is the placeholder is browsed, so expanding it again
			// does not reload it.
			if(!isBlankNode(node))
				return;

			System.Windows.Input.Cursor preCurs = System.Windows.Input.Mouse.OverrideCursor;
			System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
			try
			{
				if(!ua.CheckClient())
					return;

				// The placeholder is removed first; a node without a Tag is then left with no
				// children.
				node.Nodes.Clear();

				if(node.Tag == null)
					return;

				LibUA.Core.NodeId nodeId = LibUA.Core.NodeId.TryParse(node.Tag.ToString());
				
				StartRetrievingEndPoints(node, nodeId, null);
			}
			catch
			{}
			finally
			{
				System.Windows.Input.Mouse.OverrideCursor = preCurs;
			}
		}
		
		/// <summary>
		/// True only when the node has exactly one child and that child's Tag is the "fake" marker
		/// added by GetChildNodesOf.
		/// </summary>
		bool isBlankNode(TreeNode node)
		{
			if(node != null)
			{
				if(node.Nodes.Count == 1)
				{
					if(node.Nodes[0].Tag != null)
					{
						return node.Nodes[0].Tag.ToString() == "fake";
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Queues on the dispatcher a borderless 500x100 window, centred on the primary screen,
		/// that loops every 500 ms until the token is cancelled; the resulting
		/// OperationCanceledException closes it. The token is copied so a later StartWaitWindow
		/// replacing ct does not affect this window.
		/// </summary>
		protected virtual void OpenWaitWindow()
		{
			CancellationToken token = ct;
			Dispatcher.BeginInvoke(new Action(() =>
			{
				Window progressDialog = null;
				try
				{
					// If cancellation happened before this callback ran, no window is built at
					// all.
					token.ThrowIfCancellationRequested();

					progressDialog = new Window();
					progressDialog.Loaded += (s, e) =>
					{
						
						Window w = s as Window;
						if (w != null)
						{
							w.Left = (SystemParameters.PrimaryScreenWidth / 2) - (w.Width / 2);
							w.Top = (SystemParameters.PrimaryScreenHeight / 2) - (w.Height / 2);
						}
					};
					progressDialog.Tag = null;

					WPFHelpers.ConfigurationHelper.SetWindowImage(progressDialog, "Suite");

					progressDialog.WindowStyle =WindowStyle.None;
					progressDialog.Closing += (s, e) =>
					{
						// Closing is cancelled until the wait ends, so the user cannot dismiss the wait window.
						e.Cancel = !token.IsCancellationRequested;
					};

					progressDialog.Height = 100;
					progressDialog.Width = 500;
					progressDialog.Topmost = false;
					progressDialog.Style = new Style();

					Grid g = new Grid();

					TextBlock msg = new TextBlock();
					msg.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
					msg.Text = StringTable.OPC_UA_Browser_Wait;

					System.Windows.Controls.ProgressBar pb = new System.Windows.Controls.ProgressBar();
					pb.Height = 20;
					pb.Width = 450;
					pb.IsIndeterminate = true;

					g.Children.Add(msg);
					g.Children.Add(pb);
					progressDialog.Content = g;

					token.ThrowIfCancellationRequested();

					progressDialog.Show();

					// The loop ends only through the exception thrown once the token is cancelled.
					while (true)
					{
						token.ThrowIfCancellationRequested();

						WPFHelper.DoEvents();

						Thread.Sleep(500);
					}
				}
				catch (OperationCanceledException)
				{
					if (progressDialog != null)
						progressDialog.Close();
				}
				catch (Exception ex)
				{
					Logger.Log(MessageSeverity.Warning, ex);
				}
			}));
		}
		
		private void XrmWaitProgress()
		{
			ct.ThrowIfCancellationRequested();
		}
		/// <summary>
		/// Decodes the bytes as a BitmapImage read from a memory stream that is not disposed here.
		/// </summary>
		public static System.Windows.Media.Imaging.BitmapImage ImageFromBuffer(Byte[] bytes)
		{
			MemoryStream stream = new MemoryStream(bytes);
			System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
			image.BeginInit();
			image.StreamSource = stream;
			image.EndInit();
			return image;
		}
		/// <summary>
		/// Encodes the image as a single-frame PNG, the inverse of ImageFromBuffer.
		/// </summary>
		public static byte[] ByteBufferFromImage(System.Windows.Media.Imaging.BitmapImage imageSource)
		{
			MemoryStream stream = new MemoryStream();

			PngBitmapEncoder surrogate = new PngBitmapEncoder();
			surrogate.Frames.Add(BitmapFrame.Create(imageSource));
			surrogate.Save(stream);

			return stream.ToArray();
		}
		/// <summary>
		/// The order of adding fixes the image indexes: 0 folder, 1 editor, 2 tag, 3 method;
		/// isNodeClass relies on index 3.
		/// </summary>
		private void Load_ImageList()
		{
			ImageList imageList1 = new ImageList();
			List<System.Drawing.Icon> arr = new List<System.Drawing.Icon>();

			WPFHelpers.Res.LoadBmpPackedImage("/Icons/docTag.ico", "TagsEditor");

			arr.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(WPFHelpers.Res.GetBmpPackedImageUri("/Icons/folder_classic.ico", "TagsEditor")).Stream));
			arr.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(WPFHelpers.Res.GetBmpPackedImageUri("/Icons/Editor.ico", "TagsEditor")).Stream));
			arr.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(WPFHelpers.Res.GetBmpPackedImageUri("/Icons/docTag.ico", "TagsEditor")).Stream));
			arr.Add(new System.Drawing.Icon(System.Windows.Application.GetResourceStream(WPFHelpers.Res.GetBmpPackedImageUri("/Icons/method.ico", "TagsEditor")).Stream));

			foreach (System.Drawing.Icon i in arr)
			{
				imageList1.Images.Add(i);
			}

			tvItems.ImageList = imageList1;
		}

		/// <summary>
		/// The text box value, which for a method can include a "#"-separated argument suffix.
		/// </summary>
		public string SelectedNode
		{
			get { return txtSelectedNode.Text; }
		}
		
		/// <summary>
		/// Rebuilds the tree from scratch, so a node id typed in the text box becomes the new
		/// target.
		/// </summary>
		void btnRefresh_Click(object sender, RoutedEventArgs e)
		{
			tvItems.Nodes.Clear();
			Load_Addresses(txtSelectedNode.Text);
		}
		
		/// <summary>
		/// Splits off method arguments: "ns=2;s=M#5#abc" gives completeValue "ns=2;s=M" and
		/// methodArgs "#5#abc". After selection, AfterSelect sets the text to "ns=2;s=M#" and
		/// "5#abc" is appended, restoring the full value.
		/// </summary>
		private void Load_Addresses(string selectedNode)
		{
			string completeValue = selectedNode;
			string methodArgs = completeValue;

			if (completeValue.Contains("#"))
			{
				completeValue = completeValue.Split("#")[0];
				methodArgs = methodArgs.Substring(completeValue.Length);
			}
			else
			{
				methodArgs = "";
			}

			// StopWaitWindow in the finally block cancels the wait whatever the outcome of the
			// connection.
			StartWaitWindow();

			Dispatcher.BeginInvoke(new Action(() =>
			{
				try
				{
					curNode = null;
					ConnectToServer(completeValue);

					if (curNode == null)
						return;

					// Expands every ancestor below the top node so the selected node is visible.
					TreeNode node = curNode.Parent;
					while (node.Parent != null)
					{
						node.Expand();
						node = node.Parent;
					}

					tvItems.SelectedNode = curNode;
					curNode.Checked = true;
					this.tvItems.Focus();

					if (!string.IsNullOrEmpty(methodArgs))
					{
						if (methodArgs.StartsWith("#"))
							methodArgs = methodArgs.Substring(1);
						this.txtSelectedNode.Text += methodArgs;
					}
				}
				catch (Exception ex)
				{
					Logger.Log(MessageSeverity.Critical, ex);
				}
				finally
				{
					StopWaitWindow();
				}
			}));
		}

		/// <summary>
		/// Cancels any earlier wait first so only one token is live; if ct is already cancelled,
		/// Task.Run does not start the task.
		/// </summary>
		private void StartWaitWindow()
		{
			if (ctss != null)
				StopWaitWindow();

			ctss = new CancellationTokenSource();
			ct = ctss.Token;
			Task.Run(() => OpenWaitWindow(), ct);
		}

		private void StopWaitWindow()
		{
			try
			{
				ctss.Cancel();
			}
			catch (Exception)
			{ }
		}
		
		/// <summary>
		/// Adds one child per array element before the browsed references. A variable tagged
		/// "ns=2;i=5" holding three values gets children tagged "ns=2;i=5[0]" to "ns=2;i=5[2]",
		/// without placeholders, so they cannot be expanded. Failures are logged as a warning
		/// naming the node and server.
		/// </summary>
		void StartRetrievingEndPoints(TreeNode node, LibUA.Core.NodeId nodeId, string selectedNode=null)
		{
			try
			{
				int baseNodeCount = GetBaseNodeCount(nodeId);
				if (baseNodeCount > 0)
				{
					for (int idx = 0; idx < baseNodeCount; idx++)
					{
						TreeNode child = new TreeNode(node.Text + "[" + idx.ToString() + "]");
						child.Tag = nodeId.ToString() + "[" + idx.ToString() + "]";
						child.ImageIndex = 2;
						child.SelectedImageIndex = 2;
						node.Nodes.Add(child);
					}
				}

				LibUA.Core.BrowseResult[] browseResults = ua.Browse(nodeId, true, LibUA.Core.BrowseDirection.Forward);
				if (browseResults.Length != 0)
				{
					GetChildNodesOf(browseResults, node, nodeId, selectedNode);
				}
			}
			catch (Exception ex)
			{
				MessageData msg = new MessageData(string.Format(StringTable.OpcUaClient_Error_Browse,
					nodeId?.ToString(), node?.Text, txtServer.Text, ex.Message), "Opc Ua Client");
				Logger.Log(MessageSeverity.Warning, msg);
			}
		}
		
		/// <summary>
		/// Copies the node's Tag into the text box; a method node also gets a trailing "#" and
		/// shows btnMethod.
		/// </summary>
		void tvItems_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = tvItems.SelectedNode;
			if (node != null)
				this.txtSelectedNode.Text = node.Tag==null ? "" : node.Tag.ToString();

			if (isNodeClass(node))
			{
				btnMethod.Visibility = System.Windows.Visibility.Visible;

				if(!this.txtSelectedNode.Text.EndsWith("#"))
					this.txtSelectedNode.Text += "#";
				return;
			}
			else
			{
				btnMethod.Visibility = System.Windows.Visibility.Collapsed;
			}

			node.ImageIndex = 2;
		}

		/// <summary>
		/// The node type is not stored separately: method nodes are recognised only by image index
		/// 3.
		/// </summary>
		private bool isNodeClass(TreeNode node)
		{
		    if (node == null) return false;
			
			return  node.ImageIndex == 3;
		}

		
		#region private functions
		private void ConnectToServer(string completeValue)
		{
			try
			{
				string serverName ="127.0.0.1";
				int port = 9001;
				string otherpart = "";

				string[] endpointData = txtServer.Text.Split(':');

				if (endpointData.Length > 1)
				{
					serverName = endpointData[0];
					var otherpart1 = endpointData[1];
					//port=9090/quickstart
					int ind = otherpart1.IndexOf("/");
					if (ind >= 0)
					{
						otherpart = otherpart1.Substring(ind + 1);
						otherpart1 = otherpart1.Substring(0, ind);
					}
					int.TryParse(otherpart1, out port);
				}
				else
				{
					serverName = endpointData[0];
				}

				// The previous session is closed before the client is replaced.
				if (ua != null && ua.IsConnected())
					ua.Disconnect();

				ua = new SVClientUaWrapper(serverName, port, otherpart, 120,
					anonymous, username, password,
					securityMode, securityPolicy,false);

				// On failure the status code is shown in the text box and no root is added.
				if (!ua.IsConnected())
				{
					txtSelectedNode.Text = ua.GetStatusCode().ToString();
					return;
				}

				TreeNode tn = new TreeNode("Server UA");
				tn.ImageIndex = 1;

				// With no target, the root is browsed from numeric node id 84; otherwise
				// ExpandToNode performs that browse as the first step of its walk.
				if (string.IsNullOrEmpty(completeValue))
				{
					LibUA.Core.NodeId stNodeId = new LibUA.Core.NodeId(84);
					StartRetrievingEndPoints(tn, stNodeId, completeValue);
				}

				tvItems.Nodes.Add(tn);

				if (!string.IsNullOrEmpty(completeValue))
				{
					ExpandToNode(tn, completeValue);
				}

				ua.KeepAlive();
			}
			catch (Exception ex)
			{
				Logger.Log(MessageSeverity.Critical, ex);
			}
			
		}

		/// <summary>
		/// GetChildNodeInfo first collects the target's ancestors, nearest first. The list is then
		/// walked from its end downwards, finding at each level the child whose Tag matches and
		/// browsing it with selectedNode so curNode gets set. For example, with target T, parent P1
		/// and grandparent P0, the list is [P1, P0]: P0 is browsed, then P1, which adds T. A
		/// missing level ends the walk silently.
		/// </summary>
		private void ExpandToNode(TreeNode rootNode, string selectedNode)
		{
			List<LibUA.Core.NodeId> childBrowseResults = new List<LibUA.Core.NodeId>();
			LibUA.Core.NodeId nodeToFind = LibUA.Core.NodeId.TryParse(selectedNode);
			GetChildNodeInfo(childBrowseResults, nodeToFind);

			LibUA.Core.NodeId serverNodeId = new LibUA.Core.NodeId(84);
			StartRetrievingEndPoints(rootNode, serverNodeId, selectedNode);

			TreeNode node = rootNode;
			int idx = childBrowseResults.Count - 1;
			while (idx >= 0)
			{
				LibUA.Core.NodeId pathNodeId = childBrowseResults[idx];
				bool found = false;

				if (node != null)
				{
					foreach (TreeNode child in node.Nodes)
					{
						if (child.Tag == null)
							continue;

						if (child.Tag.ToString() == pathNodeId.ToString())
						{
							node = child;
							found = true;
							break;
						}
					}
				}

				if (!found)
					return;

				// Browsing directly instead of through BeforeExpand; with no placeholder left,
				// Expand does not trigger another browse.
				node.Nodes.Clear();
				StartRetrievingEndPoints(node, pathNodeId, selectedNode);
				node.Expand();

				idx--;
			}
		}

		/// <summary>
		/// Keeps only Object, Variable and Method references, skipping "Root", "Types" and repeated
		/// display names. The repeat check is per browse result, so it does not span continuation
		/// batches. Variables get image 2; other nodes under numeric id 85 in namespace 0 get image
		/// 1, methods get 3, and the rest get 0. Every added node gets a placeholder child.
		/// </summary>
		private void GetChildNodesOf(LibUA.Core.BrowseResult[] browseResults, TreeNode a, LibUA.Core.NodeId parentId, string selectedNode)
		{
			if (browseResults == null)
				return;

			TreeNode subNode;

			for (int i = 0; i < browseResults.Length; i++)
			{
				LibUA.Core.BrowseResult child = browseResults[i];
				var lcy = new List<string>();

				LibUA.Core.ReferenceDescription[] refs = child.Refs;
				for (int j = 0; j < refs.Length; j++)
				{
					var itm= refs[j];
					if (itm == null)
						continue;

					if ((itm.NodeClass != LibUA.Core.NodeClass.Object) && (itm.NodeClass != LibUA.Core.NodeClass.Variable) && (itm.NodeClass != LibUA.Core.NodeClass.Method))
						continue;

					if (itm.DisplayName.Text == "Root" || itm.DisplayName.Text == "Types")
						continue;

					if (lcy.Contains(itm.DisplayName.Text))
						continue;

					subNode = new TreeNode(itm.DisplayName.Text);
					subNode.Tag = itm.TargetId==null ? "" : itm.TargetId.ToString();

					if (!string.IsNullOrEmpty(selectedNode) && itm.TargetId != null && selectedNode == itm.TargetId.ToString())
					{
						curNode = subNode;
					}

					if (itm.NodeClass == LibUA.Core.NodeClass.Variable)
					{
						subNode.ImageIndex = 2;
						subNode.SelectedImageIndex = 2;
					}
					else if (parentId.NamespaceIndex == 0 && parentId.NumericIdentifier == 85)
					{
						subNode.ImageIndex = 1;
						subNode.SelectedImageIndex = 1;
					}
					else if(itm.NodeClass == LibUA.Core.NodeClass.Method)
					{
						subNode.ImageIndex = 3;
						subNode.SelectedImageIndex = 3;
					}			
					else
					{
						subNode.ImageIndex = 0;
						subNode.SelectedImageIndex = 0;
					}

					TreeNode blankNode = new TreeNode("");
					blankNode.Tag = "fake";
					subNode.Nodes.Add(blankNode);

					a.Nodes.Add(subNode);
					lcy.Add(itm.DisplayName.Text);
				}

				// Continuation points are followed recursively through BrowseNext until the server
				// returns none.
				if (child.ContinuationPoint != null)
				{
					List<byte[]> continuationPoints = new List<byte[]>() { child.ContinuationPoint };
					LibUA.Core.BrowseResult[] refs_ = ua.BrowseNext(continuationPoints, false);
					GetChildNodesOf(refs_, a, parentId, selectedNode);
				}
			}
		}


	
		/// <summary>
		/// Reads the node's value and returns the array length when the value is an Array: an
		/// int[4] gives 4, while a scalar, null or empty read gives 0.
		/// </summary>
		private int GetBaseNodeCount(LibUA.Core.NodeId ndid)
		{
			if (ua == null)
				return 0;
			if (ndid == null)
				return 0;

				var vls = ua.Read(ndid);

				if (vls == null)
					return 0;

				if (vls.Length == 0)
					return 0;

				LibUA.Core.DataValue responseValue = ((LibUA.Core.DataValue)vls[0]);

				if (responseValue == null)
					return 0;

				Array vs;
				
				vs = responseValue.Value as Array;
				if (vs == null)
					return 0;
				return vs.Length;
		}

		/// <summary>
		/// Recursively browses inverse references, taking the first Variable or Object reference
		/// per result that is not "Root" or "Types". The recursion stops when a node has no such
		/// reference.
		/// </summary>
		private void GetChildNodeInfo(List<LibUA.Core.NodeId> childBrowseResults, LibUA.Core.NodeId nodeToFind)
		{
			var browseResults=ua.Browse(nodeToFind, false, LibUA.Core.BrowseDirection.Inverse);
			foreach(var browseResult in browseResults)
			{
				foreach (var reference in browseResult.Refs)
				{
					if(reference!=null)
					{
						if (reference.NodeClass == LibUA.Core.NodeClass.Variable || reference.NodeClass == LibUA.Core.NodeClass.Object)
						{
							if (reference.DisplayName.Text != "Root" && reference.DisplayName.Text != "Types")
							{
								LibUA.Core.NodeId nextNode = LibUA.Core.NodeId.TryParse(reference.TargetId.ToString());
								childBrowseResults.Add(nextNode);
								GetChildNodeInfo(childBrowseResults,nextNode);
								break;
							}
						}
					}
				}
			}
		}
		#endregion
         
        #region OK/Cancel
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Clean(true);
        }

        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Clean(false);
        }
		/// <summary>
		/// Disconnects, detaches the handlers, sets DialogResult and closes the window.
		/// </summary>
		private void Clean(bool result)
		{
			if (ua != null)
			{
				if (ua.IsConnected())
				{
					ua.Disconnect();
				}
			}
			
            btnRefresh.Click -= new RoutedEventHandler(btnRefresh_Click);
            btnOk.Click -= new RoutedEventHandler(btnOk_Click);
            btnCancel.Click -= new RoutedEventHandler(btnCancel_Click);
			tvItems.AfterSelect -= new TreeViewEventHandler(tvItems_AfterSelect);
			tvItems.BeforeExpand -= new TreeViewCancelEventHandler(tvItems_BeforeExpand);

            DialogResult = result;
            Close();
        }
        #endregion

		/// <summary>
		/// Loads the method's argument definitions and fills them from the text parts after the
		/// first "#", ignoring extra parts. If the dialog is confirmed, the text is rebuilt as the
		/// node id followed by "#value" for each argument; otherwise it stays unchanged.
		/// </summary>
		private void btnMethod_Click(object sender, RoutedEventArgs e)
		{
			TreeNode node = tvItems.SelectedNode;
			if (node == null)
				return;

			if (!isNodeClass(node))
				return;

			if (ua == null)
				return;

			if (node.Tag == null)
				return;

			string nodeName=node.Tag.ToString();
			System.Collections.Generic.List<LibUA.MethodItem> mtdDefinition = ua.GetMethodInfo(node.Tag.ToString());
		

			var arr= this.txtSelectedNode.Text.Split("#");
			int index = 0;
			while(index<arr.Length)
			{
				if(index != 0 && mtdDefinition.Count>index-1)
				{
					mtdDefinition[index - 1].Value=arr[index];
				}
				index++;
			}

			var res=new Editors.Dialogs.OpcUaMethodConfigDlg(nodeName,mtdDefinition).ShowDialog();
			if (res.Value == false) return;
			string stt = "";
			foreach(var val in mtdDefinition)
			{
				stt+= "#" + val.Value;
			}
			this.txtSelectedNode.Text = nodeName + stt;
		}
    }
}
