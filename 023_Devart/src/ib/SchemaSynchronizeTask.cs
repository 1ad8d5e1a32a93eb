/*
 * Applies a finished schema comparison to a database or a script folder on a worker thread. The
 * constructor gets a synchronization object and two named strategies from the comparison service's
 * container: DirectSynchronizationStrategy and ScriptFolderSynchronizationStrategy.
 * InitializeSynchronization feeds the synchronization the comparison result, the session's options
 * and one metadata provider per side. It then picks a strategy and dependency sets from
 * TargetKind, and last keeps explicitly selected objects from being marked as mere dependencies.
 * CreateMetadataProvider builds the provider for a database, the link's source folder, or the
 * folder path set in the options.
 */
namespace ib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Devart.SytaTor;
    using Devart.SytaTor.Compare;
    using Devart.SytaTor.SourceControl;
    using Devart.SytaTor.VersionControl;
    using Devart.Shell;

    internal partial class SchemaSynchronizeTask : cv
    {
        private ISchemaSynchronization synchronization;

        private ISchemaSynchronizationStrategy directStrategy;

        private ISchemaSynchronizationStrategy scriptFolderStrategy;

        public SchemaSynchronizeTask(VbK session, tC host)
            : base(session, host)
        {
            this.synchronization = ((IIocContainer)host.nQ9().Resolve<IComparisonService>(new object[0]).Container).Resolve<ISchemaSynchronization>(new object[0]);
            ((IStorageSynchronization)this.synchronization).UpdateStatusBar = false;
            // Both strategies are resolved up front, and InitializeSynchronization later picks one
            // of them by TargetKind.
            this.directStrategy = host.nQ9().Resolve<IComparisonService>(new object[0]).Container.Resolve<ISchemaSynchronizationStrategy>("DirectSynchronizationStrategy", new object[0]);
            this.scriptFolderStrategy = host.nQ9().Resolve<IComparisonService>(new object[0]).Container.Resolve<ISchemaSynchronizationStrategy>("ScriptFolderSynchronizationStrategy", new object[0]);
        }

        protected override void Dispose(bool disposing)
        {
            ((IDisposable)this.synchronization).Dispose();
        }

        public jc TargetKind { get; set; }

        public jc SourceKind { get; set; }

        public IComparisonResult ComparisonResult { get; set; }

        public IList<IRevisionItem> RevisionItems { get; set; }

        protected override Task jvh(CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                // Synchronize runs on a pool thread, and cancellation only reaches it through the
                // token passed in.
                this.Synchronize(cancellationToken);
            });
        }

        private void InitializeSynchronization()
        {
            // The source provider always comes from rbc.Lwx, and only the target provider depends
            // on TargetKind. Unlike the compare task, the session's option group is passed here as
            // it is, without a clone.
            IDbObjectsMetadataProvider idbObjectsMetadataProvider = rbc.Lwx(this.GD9().nQ9(), this.aDf());
            ((IStorageSynchronization)this.synchronization).Initialize(this.ComparisonResult, (IOptionGroup)this.aDf().Options.SchemaComparisonOptions, (IMetadataProvider)idbObjectsMetadataProvider, this.CreateMetadataProvider(this.TargetKind));
            switch (this.TargetKind)
            {
                case jc.Database:
                {
                    // Dependencies are only set for a database target. They come from cgL() when
                    // the source is a source folder and from zgl() for any other source kind.
                    this.synchronization.SynchronizationStrategy = this.directStrategy;
                    ((IStorageSynchronization)this.synchronization).SourceDependencies = (this.SourceKind == jc.SourceFolder) ? this.aDf().cgL() : this.aDf().zgl();
                    ((IStorageSynchronization)this.synchronization).TargetDependencies = this.aDf().agR();
                    break;
                }
                case jc.SourceFolder:
                case jc.DatabaseFolder:
                {
                    // Folder targets use the script-folder strategy with no dependency sets on
                    // either side.
                    this.synchronization.SynchronizationStrategy = this.scriptFolderStrategy;
                    ((IStorageSynchronization)this.synchronization).SourceDependencies = null;
                    ((IStorageSynchronization)this.synchronization).TargetDependencies = null;
                    break;
                }
                default:
                {
                    // Any other kind, such as jc.None, throws here. CreateMetadataProvider in the
                    // call above has already thrown for that case.
                    throw new ArgumentException();
                }
            }
            // This runs after the strategy and dependency sets have been assigned.
            this.PreserveExplicitSelection();
        }

        private void PreserveExplicitSelection()
        {
            // A DatabaseFolder target skips this step, so its dependency flags are left as
            // UpdateAdditionalDependencies sets them.
            if (this.TargetKind == jc.Database || this.TargetKind == jc.SourceFolder)
            {
                // The explicit selection is captured before UpdateAdditionalDependencies runs, so
                // it reflects the flags as they stood beforehand.
                List<IComparisonObject> selectedObjects = Enumerable.Where<IComparisonObject>(this.ComparisonResult.ComparisonObjects, (IComparisonObject c) => !((ISchemaComparisonObject)c).IncludedAsDependency).ToList<IComparisonObject>();
                this.synchronization.UpdateAdditionalDependencies();
                LinqExtensions.ForEach<ISchemaComparisonObject>(this.synchronization.GetAdditionalDependencies(), (ISchemaComparisonObject c) =>
                {
                    // For example, if object X was selected directly and is also pulled in as a
                    // dependency of Y, X is found in the snapshot and keeps IncludedAsDependency
                    // false. Matching uses the list's default equality.
                    if (selectedObjects.Contains((IComparisonObject)c))
                    {
                        c.IncludedAsDependency = false;
                    }
                });
            }
        }

        private IMetadataProvider CreateMetadataProvider(jc kind)
        {
            switch (kind)
            {
                case jc.Database:
                    // A database target is read through the link's ySn() and its database.
                    return rbc.swa(this.GD9().nQ9(), this.aDf().Link.ySn(), this.aDf().Link.Database);
                case jc.SourceFolder:
                    // Both folder kinds use zwJ with the link's server information and database,
                    // and differ only in the folder path: the link's SourceFolderPath here, the
                    // options' DatabaseFolderPath below.
                    return rbc.zwJ(this.GD9().nQ9(), this.aDf().Link.SourceFolderPath, this.aDf().Link.ySn().ServerInformation, this.aDf().Link.Database);
                case jc.DatabaseFolder:
                    return rbc.zwJ(this.GD9().nQ9(), this.aDf().Options.DatabaseFolderPath, this.aDf().Link.ySn().ServerInformation, this.aDf().Link.Database);
                default:
                    // jc.None and any other value are rejected.
                    throw new ArgumentException();
            }
        }
    }
}
