/*
 * Attaches full-text stopwords to stoplist models that were already described. BeforeFetch loads
 * the stoplist collection and an empty buffer. Read buffers words and flushes them each time the
 * stoplist name changes, and AfterFetch flushes the last group. Ordering rows by stoplist name
 * keeps each list's words together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeFullTextStopword : SqlDescribeDescriptorBase
  {
    private IDescribeModelCollection _coll;
    private List<SqlFullTextStopword> _stopwords;
    private int _stoplistIdx;
    private string _stoplistName;

    public DescribeFullTextStopword() : base("Fulltext Stopword")
    {
    }

    public override void AfterFetch()
    {
      base.AfterFetch();
      AddStopwordsToModel();
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      _coll = Context.GetCollection(this, DbObjectType.FulltextStoplist);
      _stopwords = new List<SqlFullTextStopword>();
    }

    public override string GetQuery(string schemaName)
    {
      if (Is2008AndHigher())
        return
          @"SELECT
  sl.name,
  sw.stopword,
  sw.language_id as lang
FROM sys.fulltext_stopwords AS sw
INNER JOIN sys.fulltext_stoplists AS sl ON sl.stoplist_id = sw.stoplist_id
ORDER BY sl.name, sw.language_id, sw.stopword";
      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      // For rows A/w1, A/w2, B/w3: at B, w1 and w2 go to A, and AfterFetch gives w3 to B; on the
      // first row the buffer is empty.
      var schemaName = reader.GetString(reader.GetOrdinal("name"));
      if (schemaName != _stoplistName)
        AddStopwordsToModel();
      _stoplistName = schemaName;
      var stopword = new SqlFullTextStopword
      {
        Word = reader.GetString(reader.GetOrdinal("stopword")),
        Language = reader.GetInt32(reader.GetOrdinal("lang"))
      };
      _stopwords.Add(stopword);
    }

    private void AddStopwordsToModel()
    {
      // A name with no matching model loses its buffered words, since the buffer is cleared
      // anyway.
      if (_coll?.Count > 0)
      {
        var stoplistModel = SqlUtils.GetDescribeObject(_coll, _stoplistName,
          ref _stoplistIdx) as SqlFullTextStoplistModel;
        stoplistModel?.Stopwords.AddRange(_stopwords);
        _stopwords.Clear();
      }
    }
  }
}
