/*
 * Narrows the declaration-member search for SQL completion. The search overrides the base
 * filtering in four places. SearchInternal takes the base result, passes it to
 * FilterVirtualDeclarations, then drops mapped table-valued functions. IsDeclarationAllowed
 * rejects tables in the after-CREATE code context. SkipNodeMatch also skips excellent-priority
 * declarations under search nodes that match any object type.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.Shell;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
    internal class SqlDeclarationMembersSearchStrategy : DeclarationMembersSearchStrategy
    {
        public SqlDeclarationMembersSearchStrategy(IIocContainer container, SearchStrategyParameters parameters) : base(container, parameters) { }

        /// <summary>
        /// Returns false; SearchInternal calls FilterVirtualDeclarations on its own result instead.
        /// </summary>
        protected override bool AutoFilterVirtualOwners => false;

        protected override IList<IDeclaration> SearchInternal(IList<IScope> scopes, IIncompletesStorage incompletesStorage)
        {
            // The cast requires the base search to return a List<IDeclaration>, which RemoveAll
            // below needs.
            List<IDeclaration> result = (List<IDeclaration>)base.SearchInternal(scopes, incompletesStorage);
            FilterVirtualDeclarations(result, incompletesStorage);
            // Only declarations whose type equals MappedTableValuedFunction exactly are removed.
            result.RemoveAll(d => d.Type == DeclarationType.MappedTableValuedFunction);
            return result;
        }

        protected override bool IsDeclarationAllowed(IDeclaration declaration, IDeclarationSearchCriteria searchCriteria)
        {
            // This check runs first, so for tables in this context the base criteria are never
            // consulted.
            if (declaration.Type == DeclarationType.Table && Parameters.CodeContext.Id == CodeContexts.AfterCreate)
            {
                return false;
            }
            return base.IsDeclarationAllowed(declaration, searchCriteria);
        }

        protected override bool SkipNodeMatch(SearchTreeNode node, IDeclaration declaration)
        {
            // A null node adds nothing, leaving only the base decision.
            return base.SkipNodeMatch(node, declaration) || (node != null && node.IsAnyObjectOfType && declaration.Priority == DeclarationPriority.Excellent);
        }
    }
}
