/*
 * Selects a table row by SelectedIndex and exposes it through the Row group, pushing the fetched
 * record into Row as new metric data.
 */
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
   public class GridRowSelectorView : MetricDataSelectorView
   {
      private IMetricDataBinderGroup row;

      public GridRowSelectorView(IEventAggregator events)
         : base(events)
      {
      }

      public IMetricDataBinderGroup Row
      {
         get { return row; }
         set { row = value; }
      }

      protected override IMetricDataBinder GetSelectedData()
      {
         // Yields null when the data is not a TableDataBinder or GetRecord returns null, and the
         // base class then skips the update.
         var record = (InternalData as TableDataBinder)?.GetRecord(SelectedIndex);
         if (record != null)
         {
            // Row must be set before any selection returns a record.
            Row.Update(new MetricData(null, record));
            return Row;
         }

         return null;
      }
   }
}
