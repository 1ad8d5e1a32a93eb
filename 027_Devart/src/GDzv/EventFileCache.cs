/*
 * Caches trace records in a packaging (zip) file that has two parts: a data part and an offsets
 * part. The data part starts with a 16-byte Guid header, followed by records, each stored as a
 * one-byte flag, a four-byte length and UTF-8 XML. The offsets part holds the eight-byte start
 * position of each record. The constructor either creates a new package or reopens an existing
 * one, loading every stored offset into memory. Add appends a record and its offset, Read seeks to
 * a record through the in-memory list, and Skip hides everything added so far from GetCount and
 * Read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Text;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  internal sealed class EventFileCache: IDisposable
  {
    public EventFileCache(string cacheFileName)
    {
      _cacheFileName = cacheFileName;
      // An empty or null name selects temp mode, and InitCacheFile generates the real path.
      _tempFile = string.IsNullOrEmpty(cacheFileName);
      _offsets = new List<long>();
      _skip = 0;
      // A new package is created in temp mode or when the named file is missing; otherwise the
      // existing file is opened with WriteMode false, so Dispose will keep it.
      Initialize(_tempFile || !File.Exists(cacheFileName));
    }

    public Guid Id
    {
      get { return _id; }
      private set { _id = value; }
    }

    public int GetCount()
    {
      // Skipped records are excluded: with 10 offsets and a skip of 4, this returns 6.
      return _offsets.Count - _skip;
    }

    /// <summary>
    /// Dispose reads this flag to decide whether a named, non-temp cache file is deleted.
    /// </summary>
    public bool WriteMode
    {
      get { return _writeMode; }
      set { _writeMode = value; }
    }

    /// <summary>
    /// Gets whether the cached trace has the actions column.
    /// </summary>
    public bool GetActionsSupported()
    {
      return _actionsSupported;
    }

    /// <summary>
    /// Sets whether the cached trace has the actions column.
    /// </summary>
    public void SetActionsSupported(bool value)
    {
      _actionsSupported = value;
    }

    public void Add(TraceRecord data)
    {
      Argument.VerifyNotNull(data, "data");
      try
      {
        lock (myLockObject)
        {
          // Go to the end of the file.
          _dataStream.Seek(_dataStream.Length, SeekOrigin.Begin);
          // The offset is captured before writing, so it points at the flag byte. Because the
          // header comes first, the first record's offset is 16.
          long offset = _dataStream.Length;
          // Write the event node.
          // The first byte is an Event.IsValid property.
          byte[] buffer = BitConverter.GetBytes(data.IsTraceMark());
          _dataStream.Write(buffer, 0, buffer.Length);
          // Then there is a Xml length.
          byte[] xml = Encoding.UTF8.GetBytes(data.GetXmlData());
          // For 120 bytes of XML, this writes a four-byte length of 120 and then the XML, so the
          // record occupies 1 + 4 + 120 = 125 bytes.
          byte[] size = BitConverter.GetBytes(xml.Length);
          _dataStream.Write(size, 0, size.Length);
          // Then there is an Xml.
          _dataStream.Write(xml, 0, xml.Length);
          // Write the position of a node.
          WriteOffset(offset);
        }
      }
      catch (Exception e)
      {
        // Any failure, including a write after a failed Initialize, surfaces as EventFileCacheException with the
        // cause attached.
        throw new EventFileCacheException("An error occurred while adding a record to the cache file.", e);
      }
    }

    public TraceRecord Read(int index)
    {
      try
      {
        lock (myLockObject)
        {
          // The index is relative to the skip mark; with 10 offsets and a skip of 4, index 0 reads
          // offset 4. Out-of-range indexes fail here and are wrapped as EventFileCacheException.
          long offset = _offsets[_skip + index];
          _dataStream.Seek(offset, SeekOrigin.Begin);
          // Read the event node.
          // The first byte is an Event.IsValid property.
          var buffer = new byte[1];
          // ReadFully is used because Stream.Read, especially on compressed package streams, may
          // return fewer bytes than requested.
          ReadFully(buffer, 1);
          bool isValid = BitConverter.ToBoolean(buffer, 0);
          // Then there is a Xml length.
          var size = new byte[4];
          ReadFully(size, 4);
          int length = BitConverter.ToInt32(size, 0);

          // The length comes straight from the file, and the buffer is allocated at that size.
          var xml = new byte[length];
          ReadFully(xml, length);
          return new TraceRecord(Encoding.UTF8.GetString(xml), isValid);
        }
      }
      catch (Exception e)
      {
        throw new EventFileCacheException("An error occurred while reading record from the file cache.", e);
      }
    }

    /// <summary>
    /// Loops until count bytes have been read. If the stream ends early, it throws
    /// EndOfStreamException, which Read wraps in EndOfStreamException's caller exception,
    /// EventFileCacheException.
    /// </summary>
    private void ReadFully(byte[] buffer, int count)
    {
      int total = 0;
      while (total < count)
      {
        int read = _dataStream.Read(buffer, total, count - total);
        if (read <= 0)
          throw new EndOfStreamException();
        total += read;
      }
    }

    public void Skip()
    {
      // Records stay in both parts and in the list; only the starting index moves. Records added
      // after this call remain visible.
      _skip = _offsets.Count;
    }

    private void WriteHeader()
    {
      try
      {
        lock (myLockObject)
        {
          // A fresh Guid is generated for each created file and forms the first 16 bytes of the
          // data part, ahead of any record.
          Id = Guid.NewGuid();
          byte[] id = Id.ToByteArray();
          _dataStream.Write(id, 0, id.Length);
        }
      }
      catch (Exception e)
      {
        throw new EventFileCacheException("An error occurred while writing cache file header.", e);
      }
    }

    private void ReadHeader()
    {
      try
      {
        lock (myLockObject)
        {
          _dataStream.Seek(0, SeekOrigin.Begin);
          byte[] id = new byte[16];
          _dataStream.Read(id, 0, 16);
          Id = new Guid(id);
        }
      }
      catch (Exception e)
      {
        throw new EventFileCacheException("An error occurred while reading cache file header.", e);
      }
    }

    private void WriteOffset(long offset)
    {
      try
      {
        // Write the position of the node.
        byte[] buffer = BitConverter.GetBytes(offset);
        // The offset is persisted for reopening and also kept in memory so that Read does not have
        // to consult the offsets part.
        _offsetStream.Write(buffer, 0, buffer.Length);
        _offsets.Add(offset);
      }
      catch (Exception e)
      {
        throw new EventFileCacheException("An error occurred while writing the offsets data.", e);
      }
    }

    private void ReadOffsets(Stream offsetStream)
    {
      try
      {
        byte[] buffer = new byte[8];
        // Consumes eight-byte chunks until Read returns 0. Each chunk becomes one offset, in the
        // order the records were added.
        while (offsetStream.Read(buffer, 0, 8) > 0)
        {
          long offset = BitConverter.ToInt64(buffer, 0);
          _offsets.Add(offset);
        }
      }
      catch (Exception e)
      {
        throw new EventFileCacheException("An error occurred while reading the offsets data.", e);
      }
    }

    private void Initialize(bool create)
    {
      try
      {
        // Must run before Package.Open, because in temp mode it supplies the path that Open uses.
        InitCacheFile();
        if (create)
        {
          _package = Package.Open(_cacheFileName, FileMode.Create, FileAccess.ReadWrite);
          // Add the "data" stream to the package.
          Uri dataUri = PackUriHelper.CreatePartUri(new Uri("dataFile", UriKind.Relative));
          PackagePart dataPart = _package.CreatePart(dataUri, "text/plain", CompressionOption.Normal);
          _dataStream = dataPart.GetStream();
          // Relationships are created, but reopening locates the parts by URI substring instead of
          // through the relationships.
          _package.CreateRelationship(dataPart.Uri, TargetMode.Internal, "dataFile");

          Uri offsetsUri = PackUriHelper.CreatePartUri(new Uri("offsetsFile", UriKind.Relative));
          PackagePart offsetsPart = _package.CreatePart(offsetsUri, "text/plain", CompressionOption.Normal);
          _offsetStream = offsetsPart.GetStream();
          _package.CreateRelationship(offsetsPart.Uri, TargetMode.Internal, "offsetsFile");
          
          WriteHeader();
          WriteMode = true;
        }
        else
        {
          _package = Package.Open(_cacheFileName, FileMode.Open, FileAccess.ReadWrite);
          foreach (PackagePart packagePart in _package.GetParts())
          {
            // Parts are matched by the substrings "dataFile" and "offsetsFile" in their URIs.
            if (packagePart.Uri.OriginalString.Contains("dataFile"))
            {
              _dataStream = packagePart.GetStream();
            }
            else if (packagePart.Uri.OriginalString.Contains("offsetsFile"))
            {
              _offsetStream = packagePart.GetStream();
              ReadOffsets(_offsetStream);
            }
          }

          // The header is read last because it needs _dataStream, which the loop above assigns.
          ReadHeader();
          WriteMode = false;
        }
      }
      catch (Exception e)
      {
        // Release closes whatever was opened. Clearing the name makes Dispose return early without
        // deleting anything.
        Release();
        _cacheFileName = null;
        throw new EventFileCacheException("An error occurred while creating the cache file.", e);
      }
    }

    private void InitCacheFile()
    {
      string directory;
      if (_tempFile)
      {
        directory = FileUtils.GenerateTempDirectoryPath();
        // The generated path is a new directory plus 32 hex digits from a Guid, followed by the
        // ".pdtf" extension.
        _cacheFileName = Path.Combine(directory, Guid.NewGuid().ToString("N") + ".pdtf");
      }
      else
      {
        directory = Path.GetDirectoryName(_cacheFileName);
      }
      if (!Directory.Exists(directory))
      {
        FileUtils.CreateFolder(directory, false);
      }
    }

    /// <summary>
    /// Each resource is null-checked and then nulled, so a second call does nothing.
    /// </summary>
    private void Release()
    {
      if (_dataStream != null)
      {
        _dataStream.Close();
        _dataStream.Dispose();
        _dataStream = null;
      }
      if (_offsetStream != null)
      {
        _offsetStream.Close();
        _offsetStream.Dispose();
        _offsetStream = null;
      }
      if (_package != null)
      {
        _package.Close();
        _package = null;
      }
    }
      
    public void Dispose()
    {
      // A temp name is always set during construction, so an empty name here means Initialize
      // failed and cleared it.
      if (string.IsNullOrEmpty(_cacheFileName))
        return;

      try
      {
        Release();
        // Temp mode removes the whole generated directory. A created named file is deleted while
        // WriteMode is true, and a reopened file is left in place.
        if (_tempFile)
        {
          FileUtils.DeleteTemporaryDirectory(Path.GetDirectoryName(_cacheFileName));
        }
        else if (WriteMode)
        {
          File.Delete(_cacheFileName);
        }
      }
      catch (Exception e)
      {
        // Cleanup errors are logged instead of being thrown from Dispose.
        ServiceManager.TraceException(this, e);
      }
    }
      
    /// <summary>
    /// Because the lock is static, a single lock serializes Add, Read and header access across all
    /// cache instances.
    /// </summary>
    private static object myLockObject = new object();
    private Stream _dataStream;
    private Stream _offsetStream;
    private Package _package;
    private string _cacheFileName;
    private readonly bool _tempFile;
    private List<long> _offsets;
    private int _skip;
    private Guid _id;
    private bool _writeMode;
    private bool _actionsSupported;
  }
}
