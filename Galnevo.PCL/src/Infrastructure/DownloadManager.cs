/*
 * Abstract contract for downloads: a subclass supplies starting, stopping, progress queries,
 * version lookup and file removal. The base class keeps a shared table of downloads keyed by int
 * and delegate fields for failure, completion and progress notifications. Start returns an int id,
 * and Stop, IsDownloading and GetDownloadProgress take that id.
 */
using System;
using System.Collections.Generic;

namespace Galnevo.PCL.Infrastructure
{
  public abstract class DownloadManager
  {
    /// <summary>
    /// Created once in the constructor; readonly fixes the reference only, so entries can still be
    /// added and removed.
    /// </summary>
    public readonly Dictionary<int, Download> AvailableDownloads;

    /// <summary>
    /// Plain public delegate fields, null until a caller assigns them.
    /// </summary>
    public Action<int, Download> OnDownloadFailed;
    public Action<int, Download> OnDownloadFinished;
    public Action<int, Download, float> OnDownloadProgressChanged;

    public string OutputDirectoryPath { get; protected set; }
    public string ExtractedDirectoryPath { get; protected set; }

    public abstract bool FileDownloaded(string fileName);

    public abstract bool IsDownloading(int id);

    public abstract void RemoveAllDownloads(string ignore, bool ignoreExtractedData);

    public abstract void RemoveDownload(string fileName, bool ignoreExtractedData);

    public abstract int Start(Download download);

    public abstract void Stop(int downloadId);

    public abstract void StopDownloadService();

    public abstract float GetDownloadProgress(int id);

    public abstract short GetNewestAvailableBookVersion(string bookId);

    protected DownloadManager()
    {
      AvailableDownloads = new Dictionary<int, Download>();
    }

    public class Download
    {
      public string Description { get; set; }
      public string DestinationFile { get; set; }
      public string SourceUrl { get; set; }
      public string Title { get; set; }
    }
  }
}
