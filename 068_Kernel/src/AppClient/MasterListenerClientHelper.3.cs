/*
 * Wraps a gRPC client for history, alarm and event files. Three download methods read a server
 * stream and write each received file to disk, and two upload methods send one file each. Each
 * register helper first removes handlers with the same method and then adds the handler, so
 * repeated registration does not stack copies. The alarm and event handlers are kept in static
 * delegate fields whose accessors, shown here, update them without locks. Close, and any failure
 * in SetLoggerPath or the uploads, sets FNTqKNiqCy to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;

namespace Kernel.AppClient;

public partial class MasterListenerClientHelper
{
  /// <summary>
  /// Registers the handler for the history-item redundancy event, replacing any earlier
  /// registration that uses the same method.
  /// </summary>
  public void RegisterOnProcessHistItemRedundancyEvent(OnProcessHistItemRedundancyHandler handler)
  {
    // 防止重复注册
    if (yr8q0sVGtJ != null)
    {
      // Removing before adding keeps a second call with the same handler from putting a duplicate
      // into the invocation list.
      UnregisterOnProcessHistItemRedundancyEvent(handler);
      OnProcessHistItemRedundancyEvent += handler;
    }
    else
    {
      OnProcessHistItemRedundancyEvent += handler;
    }
  }

  /// <summary>
  /// Matching is by Method only, not target. Each matching entry triggers one `-=` of the given
  /// delegate, and Delegate.Remove drops the last entry equal to it. If nothing matches, nothing
  /// changes.
  /// </summary>
  public void UnregisterOnProcessHistItemRedundancyEvent(OnProcessHistItemRedundancyHandler handler)
  {
    if (yr8q0sVGtJ != null)
    {
      // The invocation list is a snapshot array, so the removals inside the loop do not change
      // what is being iterated.
      var eInvocations = yr8q0sVGtJ.GetInvocationList();
      for (var i = 0; i < eInvocations.Length; i++)
      {
        if (eInvocations[i].Method == handler.Method)
        {
          OnProcessHistItemRedundancyEvent -= handler;
        }
      }
    }
  }

  /// <summary>
  /// Dates go over the wire as DateTime.ToBinary longs, which keep the Kind. Because the method is
  /// async void, control returns to the caller at the first await, and callers cannot await
  /// completion or see errors.
  /// </summary>
  public async void DownloadParcialHistoryFiles(List<string> tagNames, DateTime startDate, DateTime endDate)
  {
    DownloadParcialHistoryFilesRequest request = new DownloadParcialHistoryFilesRequest();
    request.TagNames.AddRange(tagNames);
    request.StartDate = startDate.ToBinary();
    request.EndDate = endDate.ToBinary();
    AsyncServerStreamingCall<DownloadHistoryFileResponse> call =
      Client.DownloadParcialHistoryFiles(request);
    while (true)
    {
      try
      {
        // Each streamed message carries one file: a target path and its full bytes. A false result
        // means the server ended the stream.
        if (await call.ResponseStream.MoveNext())
        {
          DownloadHistoryFileResponse currentValue = call.ResponseStream.Current;
          string fileName = currentValue.FileName;
          byte[] buffer = currentValue.Buffer.ToByteArray();
          int length = buffer.Length;
          string directory = Path.GetDirectoryName(fileName);
          // The parent directory is created before the FileStream opens, because opening a file in
          // a directory that does not exist would throw. FileMode.Create overwrites any existing
          // file of the same name.
          FileUtils.CreateDir(directory);
          using FileStream fs = new FileStream(fileName, FileMode.Create);
          fs.Write(buffer, 0, length);
        }
        else
        {
          // Both normal end-of-stream and any exception, including a failed disk write, end the
          // loop silently. Files already written stay on disk.
          break;
        }
      }
      catch
      {
        // stop reading on stream error
        break;
      }
    }
  }

  /// <summary>
  /// Same streaming and write-to-disk flow as DownloadParcialHistoryFiles, except the request lists
  /// specific files keyed by name with a long value each instead of tags and a date range.
  /// </summary>
  public async void DownloadHistoryFiles(Dictionary<string, long> dic)
  {
    DownloadHistoryFilesRequest request = new DownloadHistoryFilesRequest();
    // Files is a protobuf map, so Add copies every dictionary entry into the request.
    request.Files.Add(dic);
    AsyncServerStreamingCall<DownloadHistoryFileResponse> call =
      Client.DownloadHistoryFiles(request);
    while (true)
    {
      try
      {
        if (await call.ResponseStream.MoveNext())
        {
          DownloadHistoryFileResponse currentValue = call.ResponseStream.Current;
          string fileName = currentValue.FileName;
          byte[] buffer = currentValue.Buffer.ToByteArray();
          int length = buffer.Length;
          string directory = Path.GetDirectoryName(fileName);
          FileUtils.CreateDir(directory);
          using FileStream fs = new FileStream(fileName, FileMode.Create);
          fs.Write(buffer, 0, length);
        }
        else
        {
          break;
        }
      }
      catch
      {
        // stop reading on stream error
        break;
      }
    }
  }

  /// <summary>
  /// Only drops the reference. Nothing is disposed or shut down here.
  /// </summary>
  public void Close()
  {
    if (FNTqKNiqCy != null)
    {
      FNTqKNiqCy = null;
    }
  }

  public void SetLoggerPath(string loggerPath)
  {
    try
    {
      Client.SetLoggerPath(new SetLoggerPathRequest { LoggerPath = loggerPath });
    }
    catch
    {
      // 这里很特殊，用于判断Master.exe是否关闭。无法连接时，直接设置client为空，因为多次访问会导致假死。
      FNTqKNiqCy = null;
    }
  }

  /// <summary>
  /// Adds and removes go through a compare-and-swap loop so that concurrent subscribers don't lose
  /// each other's changes.
  /// </summary>
  public static event OnProcessAlarmItemRedundancyHandler OnProcessAlarmItemRedundancyEvent
  {
    add
    {
      OnProcessAlarmItemRedundancyHandler handler, handler2, handler3 = m5xq5EDZCK;
      do
      {
        handler = handler3;
        handler2 = (OnProcessAlarmItemRedundancyHandler)Delegate.Combine(handler, value);
        // If another thread replaced m5xq5EDZCK after it was read, CompareExchange returns that
        // newer value, which differs from handler. The loop then rebuilds the combined delegate
        // from the newer value and tries again.
        handler3 = Interlocked.CompareExchange(ref m5xq5EDZCK, handler2, handler);
      } while (handler3 != handler);
    }
    remove
    {
      OnProcessAlarmItemRedundancyHandler handler, handler2, handler3 = m5xq5EDZCK;
      do
      {
        handler = handler3;
        handler2 = (OnProcessAlarmItemRedundancyHandler)Delegate.Remove(handler, value);
        handler3 = Interlocked.CompareExchange(ref m5xq5EDZCK, handler2, handler);
      } while (handler3 != handler);
    }
  }

  /// <summary>
  /// Same replace-then-add pattern as the history registration, applied to the static alarm handler
  /// field.
  /// </summary>
  public void RegisterOnProcessAlarmItemRedundancyEvent(OnProcessAlarmItemRedundancyHandler handler)
  {
    // 防止重复注册
    if (m5xq5EDZCK != null)
    {
      UnregisterOnProcessAlarmItemRedundancyEvent(handler);
      OnProcessAlarmItemRedundancyEvent += handler;
    }
    else
    {
      OnProcessAlarmItemRedundancyEvent += handler;
    }
  }

  /// <summary>
  /// The alarm handler version of UnregisterOnProcessHistItemRedundancyEvent, matching by Method
  /// only.
  /// </summary>
  public void UnregisterOnProcessAlarmItemRedundancyEvent(OnProcessAlarmItemRedundancyHandler handler)
  {
    if (m5xq5EDZCK != null)
    {
      var eInvocations = m5xq5EDZCK.GetInvocationList();
      for (var i = 0; i < eInvocations.Length; i++)
      {
        if (eInvocations[i].Method == handler.Method)
        {
          OnProcessAlarmItemRedundancyEvent -= handler;
        }
      }
    }
  }

  /// <summary>
  /// Returns the server's HasUploaded flag. A null content returns false before any call is made.
  /// </summary>
  public bool UploadAlarmHistoryFile(string projectName, string fileName, byte[] fileContent)
  {
    bool result;
    try
    {
      if (fileContent == null) return false;
      result = Client.UploadAlarmHistoryFile(new UploadAlarmHistoryFileRequest
        { ProjectName = projectName, FileName = fileName, FileContent = ByteString.CopyFrom(fileContent) })
        .HasUploaded;
    }
    catch
    {
      // Any failure, whether in the connection or in the server response, clears FNTqKNiqCy, as in
      // SetLoggerPath.
      FNTqKNiqCy = null;
      result = false;
    }

    return result;
  }

  /// <summary>
  /// Writes streamed alarm files to disk the same way the history downloads do, stopping at end of
  /// stream or on the first exception.
  /// </summary>
  public async void DownloadAlarmFiles(Dictionary<string, long> dic)
  {
    DownloadAlarmFilesRequest request = new DownloadAlarmFilesRequest();
    request.Files.Add(dic);
    AsyncServerStreamingCall<DownloadAlarmFileResponse> call =
      Client.DownloadAlarmFiles(request);
    while (true && call != null)
    {
      try
      {
        if (await call.ResponseStream.MoveNext())
        {
          DownloadAlarmFileResponse currentValue = call.ResponseStream.Current;
          string fileName = currentValue.FileName;
          byte[] buffer = currentValue.Buffer.ToByteArray();
          int length = buffer.Length;
          string directory = Path.GetDirectoryName(fileName);
          FileUtils.CreateDir(directory);
          using FileStream fs = new FileStream(fileName, FileMode.Create);
          fs.Write(buffer, 0, length);
        }
        else
        {
          break;
        }
      }
      catch
      {
        // stop reading on stream error
        break;
      }
    }
  }

  /// <summary>
  /// Lock-free accessors for the static event handler field, with the same retry logic as the alarm
  /// event.
  /// </summary>
  public static event OnProcessEventItemRedundancyHandler OnProcessEventItemRedundancyEvent
  {
    add
    {
      OnProcessEventItemRedundancyHandler handler, handler2, handler3 = AEdqUmGKOx;
      do
      {
        handler = handler3;
        handler2 = (OnProcessEventItemRedundancyHandler)Delegate.Combine(handler, value);
        handler3 = Interlocked.CompareExchange(ref AEdqUmGKOx, handler2, handler);
      } while (handler3 != handler);
    }
    remove
    {
      OnProcessEventItemRedundancyHandler handler, handler2, handler3 = AEdqUmGKOx;
      do
      {
        handler = handler3;
        handler2 = (OnProcessEventItemRedundancyHandler)Delegate.Remove(handler, value);
        handler3 = Interlocked.CompareExchange(ref AEdqUmGKOx, handler2, handler);
      } while (handler3 != handler);
    }
  }

  /// <summary>
  /// Removes same-method event handlers before adding this one.
  /// </summary>
  public void RegisterOnProcessEventItemRedundancyEvent(OnProcessEventItemRedundancyHandler handler)
  {
    // 防止重复注册
    if (AEdqUmGKOx != null)
    {
      UnregisterOnProcessEventItemRedundancyEvent(handler);
      OnProcessEventItemRedundancyEvent += handler;
    }
    else
    {
      OnProcessEventItemRedundancyEvent += handler;
    }
  }

  /// <summary>
  /// Matches by Method only and removes the given delegate once for each matching entry.
  /// </summary>
  public void UnregisterOnProcessEventItemRedundancyEvent(OnProcessEventItemRedundancyHandler handler)
  {
    if (AEdqUmGKOx != null)
    {
      var eInvocations = AEdqUmGKOx.GetInvocationList();
      for (var i = 0; i < eInvocations.Length; i++)
      {
        if (eInvocations[i].Method == handler.Method)
        {
          OnProcessEventItemRedundancyEvent -= handler;
        }
      }
    }
  }

  /// <summary>
  /// Streams event files to disk with the same per-message write and the same stop-on-end or
  /// stop-on-error rule as DownloadAlarmFiles.
  /// </summary>
  public async void DownloadEventFiles(Dictionary<string, long> dic)
  {
    DownloadEventFilesRequest request = new DownloadEventFilesRequest();
    request.Files.Add(dic);
    AsyncServerStreamingCall<DownloadEventFileResponse> call =
      Client.DownloadEventFiles(request);
    while (true && call != null)
    {
      try
      {
        if (await call.ResponseStream.MoveNext())
        {
          DownloadEventFileResponse currentValue = call.ResponseStream.Current;
          string fileName = currentValue.FileName;
          byte[] buffer = currentValue.Buffer.ToByteArray();
          int length = buffer.Length;
          string directory = Path.GetDirectoryName(fileName);
          FileUtils.CreateDir(directory);
          using FileStream fs = new FileStream(fileName, FileMode.Create);
          fs.Write(buffer, 0, length);
        }
        else
        {
          break;
        }
      }
      catch
      {
        // stop reading on stream error
        break;
      }
    }
  }

  /// <summary>
  /// Mirrors UploadAlarmHistoryFile for event history. A null content returns false without a call,
  /// and ByteString.CopyFrom copies the array into the request.
  /// </summary>
  public bool UploadEventHistoryFile(string projectName, string fileName, byte[] fileContent)
  {
    bool result;
    try
    {
      if (fileContent == null) return false;
      result = Client.UploadEventHistoryFile(new UploadEventHistoryFileRequest
        { ProjectName = projectName, FileName = fileName, FileContent = ByteString.CopyFrom(fileContent) })
        .HasUploaded;
    }
    catch
    {
      // A failed upload clears FNTqKNiqCy and reports false instead of throwing.
      FNTqKNiqCy = null;
      result = false;
    }

    return result;
  }
}
