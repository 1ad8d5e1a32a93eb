/*
 * Holds the display settings of a grid metric view: column width mode, grouped and hidden column
 * indexes, group header format, header and row indicator visibility, and an optional selector
 * view. The group and hidden column lists start null and are created on first add, so readers must
 * handle null.
 */
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
   public class GridMetricView : MetricView
   {
      public const int UpdateByPressingF5EventId = 1;

      private ColumnWidthMode columnWidthMode;
      private IList<int> groupColumns;
      private string groupHeaderFormat = null;
      private IList<int> hiddenColumns;
      private bool isHeaderVisible;
      private bool isIndicatorVisible;
      private MetricDataSelectorView selector = null;

      public GridMetricView(IEventAggregator events)
         : base(events)
      {
      }

      public void AddGroupColumn(int index)
      {
         // Creates the list with capacity 1 on first use. Duplicates are not filtered, so adding
         // index 2 twice stores it twice.
         GroupColumns = GroupColumns ?? new List<int>(1);
         GroupColumns.Add(index);
      }

      public void HideColumn(int index)
      {
         // Same lazy creation as for group columns, with no check for duplicates.
         HiddenColumns = HiddenColumns ?? new List<int>(1);
         HiddenColumns.Add(index);
      }

      public ColumnWidthMode ColumnWidthMode
      {
         get { return columnWidthMode; }
         set { columnWidthMode = value; }
      }

      /// <summary>
      /// The setter is private, so callers extend the list through AddGroupColumn.
      /// </summary>
      public IList<int> GroupColumns
      {
         get { return groupColumns; }
         private set { groupColumns = value; }
      }

      public string GroupHeaderFormat
      {
         get { return groupHeaderFormat; }
         set { groupHeaderFormat = value; }
      }

      /// <summary>
      /// The setter is private, so callers extend the list through HideColumn.
      /// </summary>
      public IList<int> HiddenColumns
      {
         get { return hiddenColumns; }
         private set { hiddenColumns = value; }
      }

      public bool IsHeaderVisible
      {
         get { return isHeaderVisible; }
         set { isHeaderVisible = value; }
      }

      public bool IsIndicatorVisible
      {
         get { return isIndicatorVisible; }
         set { isIndicatorVisible = value; }
      }

      public MetricDataSelectorView Selector
      {
         get { return selector; }
         set { selector = value; }
      }
   }
}
