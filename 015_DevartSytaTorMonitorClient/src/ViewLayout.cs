/*
 * Describes the grid layout of metric views. LayoutConstraint pairs a size with a constraint type,
 * and LayoutItem places one view at a column and row with spans. Every property setter is private,
 * so values are fixed at construction.
 */
namespace Devart.SytaTor.Monitor.Client
{
   public struct LayoutConstraint
   {
      private int size;
      private LayoutConstraintType type;

      public LayoutConstraint(int size, LayoutConstraintType type)
         : this()
      {
         Size = size;
         Type = type;
      }

      public int Size
      {
         get { return size; }
         private set { size = value; }
      }

      public LayoutConstraintType Type
      {
         get { return type; }
         private set { type = value; }
      }
   }

   public class LayoutItem
   {
      private int column;
      private int columnSpan;
      private int row;
      private int rowSpan;
      private IMetricView view;


      /// <summary>
      /// Column and row come before the spans, so LayoutItem(v, 1, 0, 2, 1) puts v at column 1, row
      /// 0, two columns wide and one row high. Spans are not validated.
      /// </summary>
      public LayoutItem(IMetricView view, int col, int row, int colspan, int rowspan)
      {
         View = view;
         Column = col;
         ColumnSpan = colspan;
         Row = row;
         RowSpan = rowspan;
      }

      public int Column
      {
         get { return column; }
         private set { column = value; }
      }

      public int ColumnSpan
      {
         get { return columnSpan; }
         private set { columnSpan = value; }
      }

      public int Row
      {
         get { return row; }
         private set { row = value; }
      }

      public int RowSpan
      {
         get { return rowSpan; }
         private set { rowSpan = value; }
      }

      public IMetricView View
      {
         get { return view; }
         private set { view = value; }
      }
   }
}
