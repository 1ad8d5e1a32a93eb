/*
 * Metric view carrying SQL text settings, the provider's Guid and a read-only flag, both stored as
 * given.
 */
using System;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class SqlTextView : MetricView
  {
    private Guid providerId;
    private bool readOnly;

    public SqlTextView(IEventAggregator events)
      : base(events)
    { }

    public Guid ProviderId
    {
      get { return providerId; }
      set { providerId = value; }
    }
    public bool ReadOnly
    {
      get { return readOnly; }
      set { readOnly = value; }
    }
  }
}
