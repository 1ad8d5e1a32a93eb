/*
 * Builds per-kind maps of the source and target objects and hands both to this.comparison.Compare.
 * The same token is checked between grouping and comparing, then passed on to the comparison.
 */
namespace ib
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Devart.SytaTor.Compare;
    using Devart.SytaTor.DbObjects;

    internal partial class SchemaCompareTask
    {
        /// <summary>
        /// Groups both sides by kind (every kind must be one the comparison supports), then
        /// compares them.
        /// </summary>
        private IComparisonResult CompareObjects(IEnumerable<IDbObject> source, IEnumerable<IDbObject> target, CancellationToken cancellationToken)
        {
            Dictionary<string, IList<IDbObject>> sourceObjectsMap = new Dictionary<string, IList<IDbObject>>();
            Dictionary<string, IList<IDbObject>> targetObjectsMap = new Dictionary<string, IList<IDbObject>>();
            // Both maps start empty and are filled in place here, with the comparison's supported
            // kinds passed in as an array.
            GroupByObjectType(source, target, sourceObjectsMap, targetObjectsMap, this.comparison.SupportedObjectTypes.ToArray());
            cancellationToken.ThrowIfCancellationRequested();
            return this.comparison.Compare(sourceObjectsMap, targetObjectsMap, cancellationToken);
        }
    }
}
