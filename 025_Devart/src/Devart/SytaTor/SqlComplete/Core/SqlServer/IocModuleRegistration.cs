using Devart.SytaTor.SqlComplete.Core.Features.AutoFormat;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Utils;
using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
using Devart.SytaTor.SqlComplete.Core.Features.MemberList;
using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
using Devart.SytaTor.SqlComplete.Core.Features.QuickInfo;
using Devart.SytaTor.SqlComplete.Core.Features.Refactoring;
using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.Search;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Search;
using Devart.Shell;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    /// <summary>
    /// The attribute marks this class as a module whose Register method supplies the add-in's
    /// service mappings.
    /// </summary>
    [IocRegistration]
    class IocModuleRegistration : IIocModuleRegistration
    {
        /// <summary>
        /// Each call maps an implementation to the service type it is resolved by.
        /// </summary>
        public void Register(IIocContainerBuilder builder)
        {
            builder.Register<SqlLocalOwners, LocalOwners>();
            // Registered with RegisterSingletone, unlike the plain Register calls around it.
            builder.RegisterSingletone<SqlCodeContextsFactory, ICodeContextsFactory>();
            builder.Register<SqlDeclarationResolver, IDeclarationResolver>();
            builder.Register<SqlSearchTreeBuilder, SearchTreeBuilder>();
            builder.Register<SqlDeclarationMembersSearchStrategy, DeclarationMembersSearchStrategy>();
            builder.Register<SqlSmartTagTextGenerator, SmartTagTextGenerator>();
            builder.Register<RefactoringEngine, IRefactoringEngine>();
            builder.Register<SqlNameGenerator, NameGenerator>();
            // Several providers share the ISqlCompleteViewModelProvider service. The string keys
            // tell them apart, so each key must stay distinct, and any lookup by name depends on
            // these exact strings.
            builder.Register<SmartTagViewModelProvider, ISqlCompleteViewModelProvider>("SmartTagViewModelProvider");
            builder.Register<NavigationViewModelProvider, ISqlCompleteViewModelProvider>("NavigationViewModelProvider");
            builder.Register<ParameterInfoViewModelProvider, ISqlCompleteViewModelProvider>("ParameterInfoViewModelProvider");
            builder.Register<MemberListViewModelProvider, ISqlCompleteViewModelProvider>("MemberListViewModelProvider");
            builder.Register<QuickInfoViewModelProvider, ISqlCompleteViewModelProvider>("QuickInfoViewModelProvider");
            // The same provider class is also registered, without a key, under
            // IQuickInfoDataProvider.
            builder.Register<QuickInfoViewModelProvider, IQuickInfoDataProvider>();
            builder.Register<HighlightViewModelProvider, ISqlCompleteViewModelProvider>("HighlightViewModelProvider");
            builder.Register<AutoFormatViewModelProvider, ISqlCompleteViewModelProvider>("AutoFormatViewModelProvider");
            builder.Register<ParameterInfoContentGenerator, IParameterInfoContentGenerator>();
            builder.RegisterSingletone<HighlightBlocksContainer, IHighlightBlocksContainer>();
            builder.RegisterSingletone<DeclarationMembersProvider, IDeclarationMembersProvider>();
            // Anything resolving IComparer<ICompletionItem> gets this comparer to order completion
            // items.
            builder.RegisterSingletone<RankingItemComparer, IComparer<ICompletionItem>>();
            builder.RegisterSingletone<DeclarationsPriorityManager, IDeclarationsPriorityManager>();
            builder.RegisterSingletone<ContextHelperFactory, IContextHelperFactory>();
        }
    }
}
