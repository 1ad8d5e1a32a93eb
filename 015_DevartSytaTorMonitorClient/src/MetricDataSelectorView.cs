/*
 * Forms the base for views that pick one item of their data by index and feed it to child views.
 * Setting SelectedIndex to a new nonnegative value fetches the selected binder, resolves this
 * view's property links against it, and calls OnDataUpdated with Overwrite on each child.
 */
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
   public abstract class MetricDataSelectorView : DataDependentMetricView
   {
      /// <summary>
      /// -1 means no selection. Setting any negative value stores it without notifying.
      /// </summary>
      private int selectedIndex = -1;

      protected MetricDataSelectorView(IEventAggregator events)
         : base(events)
      {
      }

      public int SelectedIndex
      {
         get { return selectedIndex; }
         set
         {
            if (value != selectedIndex)
            {
               selectedIndex = value;
               if (selectedIndex >= 0)
                  OnDataChanged();
            }
         }
      }

      protected virtual IMetricDataBinder GetSelectedData()
      {
         var groups = InternalData as IMetricDataBinderGroup;
         // When items exist, selectedIndex must lie within Items.
         return groups != null && groups.Items.Count > 0
            ? groups.Items[selectedIndex]
            : null;
      }

      protected override void InitView(IMetricDataBinderGroup dataBinder)
      { }

      private void OnDataChanged()
      {
         IMetricDataBinder data = GetSelectedData();
         if (data == null)
            return;

         foreach (IDataBinderGroupItemLink link in GetPropertyLinks())
            link.Resolve(data);

         MetricDataUpdatedEventArgs e = new MetricDataUpdatedEventArgs() { Overwrite = true };

         if (HasChildren)
            foreach (IMetricView view in Views)
               (view as MetricView).OnDataUpdated(e);
      }
   }
}
