/*
 * Covers the window's connection side: property change notifications, a once-per-second loop that
 * pings the server, shutdown, a connection test button, and syncing project files for a remote
 * viewer. ShutdownViewer cancels cts, removes this viewer from ViewerTagManager, then waits on
 * BackgroundTask and discards any exception it raises. EnsureProjectFiles sets IsRemoteViewer
 * first, and a local viewer returns right after that without downloading anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using ConfigSuite;
using ConfigSuite.Internationalization;
using GraphicsEngine;
using Kernel.Clients;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Dialogs;

namespace Viewer
{
	public partial class MainWindow : Window, INotifyPropertyChanged
	{
		/// <summary>
		/// Lock-free subscribe: the combined delegate is stored only if CompareExchange finds the
		/// field unchanged, otherwise it retries, so concurrent subscribers are not lost.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = propertyChangedEventHandler;
					PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChangedHandler, updatedHandler, previousHandler);
				}
				while (propertyChangedEventHandler != previousHandler);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = propertyChangedEventHandler;
					PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChangedHandler, updatedHandler, previousHandler);
				}
				while (propertyChangedEventHandler != previousHandler);
			}
		}

		protected void SetChanged(string p)
		{
			if (this.propertyChangedHandler != null)
			{
				this.propertyChangedHandler(this, new PropertyChangedEventArgs(p));
			}
		}

		private void MonitorViewerPing(CancellationToken ct)
		{
			// startTimer marks the last successful ping, and each success resets it.
			this.startTimer = DateTime.Now;
			while (true)
			{
				Thread.Sleep(1000);
				if (ct.IsCancellationRequested)
				{
					return;
				}
				if (ConfigSuite.RuntimeConfiguration.Program.AbortAllGraphicsThreads)
				{
					return;
				}
				TimeSpan timeSpan = DateTime.Now - this.startTimer;
				// The timer is not reset here, so once 60 seconds pass without a successful ping,
				// OnPingTimeout runs again on every later one-second tick until the loop stops.
				if (timeSpan.TotalSeconds > 60.0)
				{
					this.OnPingTimeout();
				}
				else if (ViewerTagManager.PingView(ConfigSuite.RuntimeConfiguration.Program.ProcessGuid, NetworkHelper.LocalIPAddress))
				{
					this.startTimer = DateTime.Now;
				}
				else
				{
					// A failed ping only closes the splash and leaves startTimer alone, so
					// failures still count toward the 60 second timeout.
					this.CloseSplash();
				}
			}
		}

		private void ShutdownViewer()
		{
			this.cts.Cancel();
			ViewerTagManager.RemoveViewer(ConfigSuite.RuntimeConfiguration.Program.ProcessGuid);
			try
			{
				// Wait reports a faulted or cancelled task as AggregateException; both catches
				// discard it so shutdown goes on.
				this.BackgroundTask.Wait();
			}
			catch (AggregateException)
			{
			}
			catch
			{
			}
		}

		private void RunMatchingEngine(string engineName)
		{
			// Only the first engine with a matching name is used, and no match does nothing.
			IEngine engine = engines.FirstOrDefault((IEngine candidate) => candidate.EngineName == engineName);
			if (engine != null)
			{
				engine.Run(EngType.Threaded);
			}
		}

		private void StopMatchingEngine(string engineName)
		{
			IEngine engine = engines.FirstOrDefault((IEngine candidate) => candidate.EngineName == engineName);
			if (engine != null)
			{
				engine.Stop();
			}
		}

		private void OnTestConnectionClick(object sender, RoutedEventArgs e)
		{
			UpdateCursor(true);
			// The current Port is applied to the configuration first so the test uses it.
			Configuration.SmartViewPorts.GrpcServerPort = Port;
			Exception ex = TagsClientEngine.CanConnectError();
			if (ex != null)
			{
				string message = ex.Message;
				// A message over 275 characters is cut at the DebugException marker if present,
				// otherwise at 275, and then gets "[...]". For example, a 400-character message
				// without the marker shows 275 characters plus "[...]".
				if (message.Length > 275)
				{
					if (message.Contains(", DebugException=\""))
					{
						message = message.Substring(0, message.IndexOf(", DebugException=\""));
					}
					else
					{
						message = message.Substring(0, 275);
					}
					message += "[...]";
				}
				CustomMessageBox.Show(string.Format(StringTable.Viewer_TestConnection_Failed, message));
			}
			else if (!TagsClientEngine.CanConnect())
			{
				CustomMessageBox.Show(StringTable.Viewer_FailedConnection);
			}
			else
			{
				CustomMessageBox.Show(StringTable.Viewer_TestConnection_OK);
			}
			UpdateCursor(false);
		}

		private bool IsServerReachable()
		{
			try
			{
				return TagsClientEngine.CanConnect();
			}
			catch
			{
				// Any exception from the check counts as unreachable.
				return false;
			}
		}

		public void OpenGraphic(string screen)
		{
			GEngine.openGraphic(screen, true);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing is cancelled and the window only hides, so the close button does not end the
			// window.
			e.Cancel = true;
			Hide();
		}

		private void EnsureProjectFiles()
		{
			ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer = !ConfigSuite.RuntimeConfiguration.Program.IsLocal;
			if (!ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer)
			{
				return;
			}
			string remoteProjectsPath = Paths.RemoteProjectsPath;
			if (!Directory.Exists(remoteProjectsPath))
			{
				Directory.CreateDirectory(remoteProjectsPath);
			}
			string projectFile = HelpersServiceClients.GetProjectFile();
			// With no project file name nothing is downloaded, though the folder has already been
			// created.
			if (string.IsNullOrEmpty(projectFile))
			{
				return;
			}
			UpdateSplashDescription(StringTable.Viewer_Splash_Download);
			// This time is taken before the download and is the value SaveProjectConfig records.
			DateTime now = DateTime.Now;
			string projectPath = Path.Combine(remoteProjectsPath, projectFile);
			DateTime lastWriteTime = default(DateTime);
			// lastWriteTime stays default when a download is forced (the flag is cleared, so it
			// applies once) or the project folder is missing; otherwise the saved download time is
			// passed on.
			if (ForceDownload)
			{
				ForceDownload = false;
			}
			else if (Directory.Exists(projectPath))
			{
				lastWriteTime = ReadLastDownload(projectFile);
			}
			List<string> fileNames = new List<string> { "Graphics", "Templates", "Language", "FunctionLibrary", "Images" };
			FileServiceClients fileServiceClients = new FileServiceClients();
			try
			{
				fileServiceClients.DownloadProjects(projectPath, fileNames, lastWriteTime, this.splash);
			}
			finally
			{
				// The client is closed even if the download throws; SaveProjectConfig is then
				// skipped.
				fileServiceClients.Close();
			}
			SaveProjectConfig(projectFile, now);
		}
	}
}
