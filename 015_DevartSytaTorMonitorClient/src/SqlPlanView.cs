/*
 * Metric view carrying a plan document string and the Guid of its provider; both are plain stored
 * values with no validation.
 */
using System;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class SqlPlanView : MetricView
  {
    private string document;
    private Guid providerId;

    public SqlPlanView(IEventAggregator events)
      : base(events)
    { }

    public string Document
    {
      get { return document; }
      set { document = value; }
    }
    public Guid ProviderId
    {
      get { return providerId; }
      set { providerId = value; }
    }
  }
}
