namespace BdSc
{
    #region Using Directives

    using System;
    using Devart.SytaTor;
    using Devart.SytaTor.Repository;

    #endregion

    /// <summary>
    /// Lookups in the model collections of a reader context.
    /// </summary>
    internal static class ModelCollectionLookup
    {
        /// <summary>
        /// The model with the name (case-insensitive), or null. The search starts at index and
        /// wraps around; index is left at the model found, so rows read in the collection's order
        /// find each model at once.
        /// </summary>
        internal static IDbObjectModel FindByName(IDescribeModelCollection collection, string name, ref int index)
        {
            if (collection == null || collection.Count == 0)
            {
                return null;
            }
            if (index < 0 || index >= collection.Count)
            {
                index = 0;
            }
            for (int i = 0; i < collection.Count; i++)
            {
                int position = (index + i) % collection.Count;
                if (string.Equals(collection[position].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    index = position;
                    return collection[position];
                }
            }
            return null;
        }
    }
}
