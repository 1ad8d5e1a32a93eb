/*
 * Compares two sets of database objects on a worker thread and exposes the result through
 * ComparisonResult. The constructor gets a schema comparison from the comparison service's
 * container and gives it a cloned copy of the session's schema comparison options, so the settings
 * changed here go to that clone. Callers set SourceObjects and TargetObjects before the task runs.
 * GroupByObjectType first checks that every object's type is supported, then sorts both sides into
 * per-type maps whose keys always match.
 */
namespace ib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Devart;
    using Devart.SytaTor;
    using Devart.SytaTor.Compare;
    using Devart.SytaTor.DbObjects;
    using Devart.SytaTor.SourceControl;
    using Devart.Shell;

    internal partial class SchemaCompareTask : cv
    {
        private ISchemaComparison comparison;

        public SchemaCompareTask(VbK session, tC host)
            : base(session, host)
        {
            // The comparison comes from the container owned by the comparison service, not from
            // the host's container.
            this.comparison = ((IIocContainer)host.nQ9().Resolve<IComparisonService>(new object[0]).Container).Resolve<ISchemaComparison>(new object[0]);
            ((IStorageRoutine)this.comparison).Options = (IOptionGroup)((ICloneable)session.Options.SchemaComparisonOptions).Clone();
            ((IStorageComparison)this.comparison).UpdateStatusBar = false;
            ((IStorageRoutine)this.comparison).Options.SetValue("IgnoreObjectTypeFilter", true);
        }

        /// <summary>
        /// Only the comparison is disposed, and it is disposed whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((IDisposable)this.comparison).Dispose();
        }

        public IEnumerable<IDbObject> SourceObjects { get; set; }

        public IEnumerable<IDbObject> TargetObjects { get; set; }

        public IComparisonResult ComparisonResult { get; private set; }

        protected override Task jvh(CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                // The result is written from the pool thread, so ComparisonResult only holds the
                // new result once the returned task has completed.
                this.ComparisonResult = this.CompareObjects(this.SourceObjects, this.TargetObjects, cancellationToken);
            });
        }

        private static void GroupByObjectType(IEnumerable<IDbObject> source, IEnumerable<IDbObject> target, IDictionary<string, IList<IDbObject>> sourceObjectsMap, IDictionary<string, IList<IDbObject>> targetObjectsMap, string[] supportedObjectTypes)
        {
            Guard.ArgumentNotNull<IEnumerable<IDbObject>>(source, "source");
            Guard.ArgumentNotNull<IEnumerable<IDbObject>>(target, "target");
            Guard.ArgumentNotNull<IDictionary<string, IList<IDbObject>>>(sourceObjectsMap, "sourceObjectsMap");
            Guard.ArgumentNotNull<IDictionary<string, IList<IDbObject>>>(targetObjectsMap, "targetObjectsMap");
            // A null supportedObjectTypes makes this List constructor throw ArgumentNullException.
            // Matching uses default string equality, which is case-sensitive.
            List<string> list = new List<string>(supportedObjectTypes);
            // Both sides are checked in full before either map is touched, so an unsupported type
            // leaves both maps unchanged.
            foreach (IEnumerable<IDbObject> enumerable in new IEnumerable<IDbObject>[] { source, target })
            {
                foreach (IDbObject current in enumerable)
                {
                    if (!list.Contains(current.ObjectType))
                    {
                        throw new NotSupportedException();
                    }
                }
            }
            if (source != null)
            {
                foreach (IDbObject current2 in source)
                {
                    // Each type seen on either side gets a key in both maps, so a type present on
                    // one side only still has an empty list on the other. For example, source
                    // objects of types A and A with target objects of type B give source {A: 2
                    // objects, B: empty} and target {A: empty, B: 1 object}.
                    if (!sourceObjectsMap.ContainsKey(current2.ObjectType))
                    {
                        sourceObjectsMap.Add(current2.ObjectType, new List<IDbObject>());
                    }
                    if (!targetObjectsMap.ContainsKey(current2.ObjectType))
                    {
                        targetObjectsMap.Add(current2.ObjectType, new List<IDbObject>());
                    }
                    // Objects are appended in enumeration order, and an object listed twice is
                    // added twice.
                    sourceObjectsMap[current2.ObjectType].Add(current2);
                }
            }
            if (target != null)
            {
                foreach (IDbObject current3 in target)
                {
                    if (!sourceObjectsMap.ContainsKey(current3.ObjectType))
                    {
                        sourceObjectsMap.Add(current3.ObjectType, new List<IDbObject>());
                    }
                    if (!targetObjectsMap.ContainsKey(current3.ObjectType))
                    {
                        targetObjectsMap.Add(current3.ObjectType, new List<IDbObject>());
                    }
                    targetObjectsMap[current3.ObjectType].Add(current3);
                }
            }
        }
    }
}
