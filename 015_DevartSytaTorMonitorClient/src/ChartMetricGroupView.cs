/*
 * Shows a group of line charts, one per item of a data binder group. The first child view serves
 * as a template that is cloned for each further item, and each view's property links are resolved
 * against its own item. MaxY returns the explicitly set value, or else falls back to
 * GetChildViewProperty over LineChartMetricView children.
 */
using System;

namespace Devart.SytaTor.Monitor.Client
{
   public class ChartMetricGroupView : DataDependentMetricView, ILineChartMetricView
   {
      private object maxY;

      public ChartMetricGroupView(Devart.Shell.IEventAggregator events)
         : base(events)
      {
      }

      public ChartMetricGroupView(ChartMetricGroupView view)
         : base(view)
      {
      }

      public object MaxY
      {
         get { return maxY ?? this.GetChildViewProperty<object, LineChartMetricView>(v => v.MaxY); }
         set { maxY = value; }
      }

      protected override void InitView(IMetricDataBinderGroup dataBinder)
      {
         int index = 0;
         // The first child must implement ICloneable, otherwise this cast throws before any item
         // is processed.
         var cast = (ICloneable) Children[0];

         foreach (IMetricDataBinder group in dataBinder.Items)
         {
            IMetricView view;
            // Item 0 reuses the existing child, so a group of three items adds two clones.
            if (index > 0)
            {
               view = (IMetricView) cast.Clone();
               AddView(view);
            }
            else
               view = Children[0];

            foreach (IDataBinderGroupItemLink link in view.GetPropertyLinks())
               link.Resolve(group);

            ++index;
         }
      }
   }
}
