// using Devart.SytaTor.SqlComplete.Core.Features.AutoFormat;  (namespace of the entries taken out below)
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;
// using Devart.SytaTor.SqlComplete.Core.Features.Common.Utils;  (namespace of the entries taken out below)
using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
using Devart.SytaTor.SqlComplete.Core.Features.MemberList;
using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
// using Devart.SytaTor.SqlComplete.Core.Features.QuickInfo;  (namespace of the entries taken out below)
// using Devart.SytaTor.SqlComplete.Core.Features.Refactoring;  (namespace of the entries taken out below)
using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.Search;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features;
// using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag;  (namespace of the entries taken out below)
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
            // builder.Register<SqlLocalOwners, LocalOwners>();  (exists nowhere, no job needs it)
            // Registered with RegisterSingletone, unlike the plain Register calls around it.
            builder.RegisterSingletone<CodeContextsFactory, ICodeContextsFactory>();
            builder.Register<SqlDeclarationResolver, IDeclarationResolver>();
            // builder.Register<SqlSearchTreeBuilder, SearchTreeBuilder>();  (exists nowhere, no job needs it)
            builder.Register<SqlDeclarationMembersSearchStrategy, DeclarationMembersSearchStrategy>();
            builder.Register<SqlServerSmartTagTextGenerator, SmartTagTextGenerator>();
            // builder.Register<RefactoringEngine, IRefactoringEngine>();  (exists nowhere, no job needs it)
            // builder.Register<SqlNameGenerator, NameGenerator>();  (exists nowhere, no job needs it)
            // Several providers share the ISqlCompleteViewModelProvider service. The string keys
            // tell them apart, so each key must stay distinct, and any lookup by name depends on
            // these exact strings.
            // builder.Register<SmartTagViewModelProvider, ISqlCompleteViewModelProvider>("SmartTagViewModelProvider");  (exists nowhere, no job needs it)
            // builder.Register<NavigationViewModelProvider, ISqlCompleteViewModelProvider>("NavigationViewModelProvider");  (exists nowhere, no job needs it)
            // builder.Register<ParameterInfoViewModelProvider, ISqlCompleteViewModelProvider>("ParameterInfoViewModelProvider");  (exists nowhere, no job needs it)
            // builder.Register<MemberListViewModelProvider, ISqlCompleteViewModelProvider>("MemberListViewModelProvider");  (exists nowhere, no job needs it)
            // builder.Register<QuickInfoViewModelProvider, ISqlCompleteViewModelProvider>("QuickInfoViewModelProvider");  (exists nowhere, no job needs it)
            // The same provider class is also registered, without a key, under
            // IQuickInfoDataProvider.
            // builder.Register<QuickInfoViewModelProvider, IQuickInfoDataProvider>();  (exists nowhere, no job needs it)
            // builder.Register<HighlightViewModelProvider, ISqlCompleteViewModelProvider>("HighlightViewModelProvider");  (exists nowhere, no job needs it)
            // builder.Register<AutoFormatViewModelProvider, ISqlCompleteViewModelProvider>("AutoFormatViewModelProvider");  (exists nowhere, no job needs it)
            builder.Register<SqlServerParameterInfoContentGenerator, IParameterInfoContentGenerator>();
            builder.RegisterSingletone<SqlServerHighlightBlocksContainer, IHighlightBlocksContainer>();
            builder.RegisterSingletone<DeclarationMembersProvider, IDeclarationMembersProvider>();
            // Anything resolving IComparer<ICompletionItem> gets this comparer to order completion
            // items.
            // builder.RegisterSingletone<RankingItemComparer, IComparer<ICompletionItem>>();  (exists nowhere, no job needs it)
            // builder.RegisterSingletone<DeclarationsPriorityManager, IDeclarationsPriorityManager>();  (exists nowhere, no job needs it)
            // builder.RegisterSingletone<ContextHelperFactory, IContextHelperFactory>();  (exists nowhere, no job needs it)
            // The keyword numbers and the token source the editor assists read scripts with.
            builder.RegisterSingletone<SyntaxSchemaWrapper, SyntaxSchemaWrapper>();
            builder.Register<TokenSourceProvider, Devart.SytaTor.LanguageService.ITokenSourceProvider>();
            // The editors' SQL language support: the member list on Ctrl+Space, the parameter
            // info, the block highlighting and the smart tag.
            builder.RegisterSingletone<SqlCompleteLanguageService, ILanguageService>();
        }
    }
}
