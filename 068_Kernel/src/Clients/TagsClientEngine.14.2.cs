/*
 * Forwards synchronous tag changes from this engine to a server over gRPC, wraps several one-shot
 * server queries, and tracks which tag properties are subscribed. SetEvent turns one tag event
 * into a single ChangedItem carrying the viewer id, key, property index and value. It converts
 * that item to protobuf and sends it through SetTags on V6tqqqBjpt with a 60-second deadline. The
 * query methods return false or 0 on any exception instead of throwing. The subscription methods
 * share the AxjqX3PbU1 set and lock on that same object.
 */
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using System.Threading;
using Kernel.Helpers;
using Kernel.Engine;
using Kernel.Messages;
using Kernel.Security;
using System;
using Kernel.Project;
using ServiceCommonTypes.Tags;
using Grpc.Core;
using Kernel.Tag;
using Google.Protobuf.Collections;
using System.Globalization;

namespace Kernel.Clients
{
  public partial class TagsClientEngine : AbstractEngine
  {
    public override bool SetEvent(IEvent ev)
    {
      if (Security.PermissionHandler.ServerUpdateLocker == null)
        Security.PermissionHandler.ServerUpdateLocker = new object();

      ITagEvent tagEvent = ev  as ITagEvent;

      // A non-tag event makes the cast yield null, so it goes to base handling like an
      // asynchronous tag event; only synchronous tag events are sent to the server.
      if (tagEvent == null || tagEvent.TagEventType == TagEventType.Asynchronous)
        return base.SetEvent(ev);

      // While the global pause state is not Running and this engine's name is in the paused set,
      // the event is left to the base engine.
      if (AbstractEngine.s_ePause != EnginePauseState.Running && s_pausedEngines.Contains(this.EngineName))
        return base.SetEvent(ev);

      try
      {
        // When kRYqeSGTRB() is true here, the method returns false before touching the event.
        if (kRYqeSGTRB())
          return false;

        // An event raised by this engine returns true without being sent, so it is not echoed back
        // to the server.
        if (ev.From != null && ev.From.Engine == this)
          return true;

        ev.Clear();

        int i = 0;
        // Only one item is ever built, although the conversion loop below handles any array
        // length.
        ChangedItem[] changedItems = new ChangedItem[1];
        ChangedItemProto[] changedItemsProto;

        changedItems[0] = new ChangedItem();
        changedItems[0].ViewerId = ViewerTagManager.Id;

        ITagProperty tagProperty = null;
        string key = "";

        if (ev.Info is ITagProperty)
        {
          tagProperty = (ITagProperty)ev.Info;

          // For an ITag the key is the second '/'-separated part of the name, uppercased:
          // "Area/Motor1" gives "MOTOR1". A name without '/' throws IndexOutOfRangeException,
          // which the catch below logs before returning false.
          if (tagProperty.Tag is ITag)
            key = ((ITag)tagProperty.Tag).Name.ValueString.Split('/')[1].ToUpper();
          else if (tagProperty.Tag is DynamicVector)
            key = TagManager.GetVectorFullName((DynamicVector)tagProperty.Tag).ToUpper();
          else
            key = "";

          changedItems[0].PropertyIndex = tagProperty.Index;
        }
        else if (ev.Info is TagKey)
        {
          TagKey tagKey = (TagKey)ev.Info;

          key = tagKey.Name;

          // Viewer tags are handled locally and are never sent.
          if (ViewerTagManager.IsViewerTag(key))
            return true;

          // The lookup uses the uppercased key text and may return null. The key sent to the
          // server keeps the casing of tagKey.Name.
          tagProperty = ViewerTagManager.GetTagProperty(((object)tagKey).ToString().ToUpper(), false);

          changedItems[0].PropertyIndex = tagKey.PropertyIndex;
        }

        // The key stays "" when Info is neither type, or when the tag is neither an ITag nor a
        // DynamicVector.
        changedItems[0].Key = key;

        // With no property found, Value is left unset and the item is still sent.
        if (tagProperty != null)
        {
          // DateTime values are formatted with the project's historics format under the invariant
          // culture, so the text does not depend on the machine's locale.
          if (tagProperty.Type == EnumTagType.DateTime)
            changedItems[0].Value = tagProperty.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
          else
            changedItems[0].Value = tagProperty.Value;
        }

        // This second check returns true, unlike the first one, so the item is dropped while the
        // call still reports success.
        if (kRYqeSGTRB())
          return true;

        changedItemsProto = new ChangedItemProto[changedItems.Length];

        while (i < changedItems.Length)
        {
          changedItemsProto[i] = ProtobufConverter.CovertToChangedItemProto(changedItems[i]);

          i++;
        }

        // This is a blocking call. The response is not inspected, so success means only that the
        // call finished within 60 seconds without an exception.
        var receiveTagsState = this.V6tqqqBjpt.SetTags(
          new SetTagsRequest
          {
            Items = { changedItemsProto }
          },
          deadline: DateTime.UtcNow.AddMilliseconds(60000));

        return true;
      }
      catch (Exception ex)
      {
        // A disposed object ends the call silently; any other exception is logged. Both return
        // false.
        if (!(ex is ObjectDisposedException))
          Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.SetEvent(TagEventType.Synchronous)");

        return false;
      }
    }

		/// <summary>
		/// Checks if the client is connected to the Core Server
		/// </summary>
		/// <returns>returns if connected</returns>
		public bool IsConnected(string id)
		{
			bool result = false;

			try
			{
				// When xfQqYxZnON is set, the method reports connected without contacting the
				// server. Otherwise it opens a new channel on every call.
				if (xfQqYxZnON)
				{
					result = true;
				}
				else
				{
					var tagsClient = new Tags.TagsClient(GrpcCertificateHelper.CreateGrpcChannel(false));

					result = tagsClient.IsConnected(new IsConnectedRequest()
					{
						Id = id
					}, deadline: DateTime.UtcNow.AddMilliseconds(60000)).IsConnected;
				}
			}
			catch
			{
				// A timeout or any other failure is reported as not connected and is not logged.
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Checks the redundant status
		/// </summary>
		/// <returns>returns the redundant status</returns>
		public int GetRedundantStatus()
		{
			int result = 0;

			try
			{
				if (xfQqYxZnON)
				{
					result = 0;
				}
				else
				{
					var tagsClient = new Tags.TagsClient(GrpcCertificateHelper.CreateGrpcChannel(false));

					result = tagsClient.GetRedundantStatus(new GetRedundantStatusRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).Status;
				}
			}
			catch
			{
				// A failure gives the same 0 as the xfQqYxZnON case, so callers cannot tell the
				// two apart.
				result = 0;
			}

			return result;
		}

		/// <summary>
		/// Checks the number of opened viewers
		/// </summary>
		/// <returns>Returns if the number of viwers is ok</returns>
		public bool CheckNumberOfViewers()
    {
      bool result = false;

      try
      {
        // This uses the shared V6tqqqBjpt client rather than a new channel, unlike IsConnected.
        var checkNumberOfViewersState = this.V6tqqqBjpt.CheckNumberOfViewers(
              new CheckNumberOfViewersRequest(),
              deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );

        result = checkNumberOfViewersState.NumberOfViewersOk;
      }
      catch (Exception ex)
      {
        Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.CheckNumberOfViewers");
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Sends a ping to the server for ensuring the viewer is still connected
    /// </summary>
    /// <param name="id">Viewer Id</param>
    /// <param name="ip">Viewer IP</param>
    /// <returns>Returns if the ping was succesfull</returns>
    public bool ViewPing(string id, string ip)
    {
      bool result = false;

      try
      {
        var viewPingState = this.V6tqqqBjpt.ViewPing(
              new ViewPingRequest()
              {
                Id = id,
                Ip = ip
              },
              deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );

        result = viewPingState.PingOk;
      }
      catch (Exception ex)
      {
        Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.ViewPing");
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Removes a viewer from the server
    /// </summary>
    /// <param name="id">Viewer Id</param>
    /// <returns>Returns if the viewer is removed sucessfully from the server</returns>
    public bool RemoveViewer(string id)
    {
      bool result = false;

      try
      {
        var removeViewerState = this.V6tqqqBjpt.RemoveViewer(
             new RemoveViewerRequest
             {
               Id = id
             },
             deadline: DateTime.UtcNow.AddMilliseconds(60000)
            );

        result = removeViewerState.RemoveViewerOk;
      }
      catch (Exception ex)
      {
        Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RemoveViewer");
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Adds a Property of a Tag to subscribe to server to be notified when gets updated 
    /// </summary>
    /// <param name="name">Tag name</param>
    /// <param name="index">Property Index</param>
    public void AddPropertyToSubscribe(string name, byte index, bool syncSubscription = false)
    {
      bool lockTaken = false;
      try
      {
        var tagProperty = new TagKey(name, index);

        // Passing lockTaken by ref lets the finally block release the lock only if it was actually
        // acquired.
        Monitor.Enter(AxjqX3PbU1, ref lockTaken);

        // The loop body runs at most once: a missing key breaks out to be added, and a duplicate
        // returns. The return still passes through finally, which releases the lock.
        while (true)
        {
          // This check and Add both run under the lock.
          if (!AxjqX3PbU1.Contains(tagProperty))
            break;

          return;
        }

        AxjqX3PbU1.Add(tagProperty);

        // SendPendingProperties runs while the lock on AxjqX3PbU1 is still held.
        if (syncSubscription)
          SendPendingProperties();
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(AxjqX3PbU1);
      }
    }

    /// <summary>
    /// Verifies if a Property of a Tag is subscribed to server 
    /// </summary>
    /// <param name="name">Tag name</param>
    /// <param name="index">Property Index</param>
    public bool IsPropertySubscribed(string name, byte index)
    {
      bool result = false;

      // This runs once. The subscription set is checked under its lock first, and q5XqVw0Pwk is
      // checked only on a miss, outside that lock.
      while (true)
      {
        var tagProperty = new TagKey(name, index);
        lock (AxjqX3PbU1)
          result = AxjqX3PbU1.Contains(tagProperty);

        if (result)
          break;

        result = this.q5XqVw0Pwk.ContainsKey(tagProperty);
        break;
      }

      return result;
    }
  }
}
