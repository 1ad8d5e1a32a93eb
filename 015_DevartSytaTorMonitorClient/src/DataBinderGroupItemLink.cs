/*
 * Links a view property to one item of a metric data binder group by position. Resolve is called
 * first with the group, which is stored, and may then be called with an item binder to set Index
 * to that item's position. Data reads the linked item's data, or the default value when there is
 * no group or it is empty. Update calls are forwarded to the stored group.
 */
using System;
using System.Data;

namespace Devart.SytaTor.Monitor.Client
{
   public class DataBinderGroupItemLink : IDataBinderGroupItemLink, IErrorDataBinder, ICloneable
   {
      private IMetricDataBinderGroup m_group;
      private readonly object m_defaultValue;
      private int m_index;
      private string errorMessage;
      private object errorValue;

      public DataBinderGroupItemLink(int index, object defaultValue = null)
      {
         Index = index;
         m_defaultValue = defaultValue;
      }

      public int Index
      {
         get { return m_index; }
         private set { m_index = value; }
      }

      public void Resolve(IMetricDataBinder dataBinder)
      {
         var group = dataBinder as IMetricDataBinderGroup;
         // A group argument only replaces the stored group and leaves Index unchanged.
         if (group != null)
         {
            m_group = group;
            return;
         }

         // The position search runs only while Index is 0, so a link created with a nonzero index
         // keeps it. Matching the third item leaves Index at 2; if nothing matches, Index ends at
         // the item count.
         if (m_group != null 
            && Index == 0)
         {
            foreach (var item in m_group.Items)
            {
               if (item == dataBinder)
                  return;

            	Index++;
            }
         }
         else if (m_group == null)
         {
            // A non-group binder is rejected when no group has been stored yet.
            throw new InvalidOperationException();
         }
      }

      #region IMetricDataBinder implementation

      public object Data
      {
         get
         {
            var items = m_group?.Items;
            // When the group has items, Index must be below Items.Count for the indexer to
            // succeed.
            return items != null && items.Count > 0
               ? items[Index].Data
               : m_defaultValue;
         }
      }

      public IMetricDataBinder Group
      {
         get { return m_group; }
         // Assignments are ignored; the group can only be set through Resolve.
         set {}
      }

      public void BeginUpdate(IMetricData data)
      {
         ((IMetricDataBinder)m_group)?.BeginUpdate(data);
      }

      public void EndUpdate(IMetricData data)
      {
         ((IMetricDataBinder)m_group)?.EndUpdate(data);
      }

      public void Update(IMetricData data)
      {
         ((IMetricDataBinder)m_group)?.Update(data);
      }

      public bool Update(IDataRecord record)
      {
         // Returns false when no group is stored.
         return m_group != null && ((IMetricDataBinder)m_group).Update(record);
      }

      #endregion

      #region IErrorDataBinder implementation

      public string ErrorMessage
      {
         get { return this.errorMessage; }
         set { this.errorMessage = value; }
      }

      public object ErrorValue
      {
         get { return this.errorValue; }
         set { this.errorValue = value; }
      }

      #endregion

      #region ICloneable implementation

      public object Clone()
      {
         // The clone keeps Index but not the default value, the group, or the error fields.
         return new DataBinderGroupItemLink(Index);
      }

      #endregion
   }
}
