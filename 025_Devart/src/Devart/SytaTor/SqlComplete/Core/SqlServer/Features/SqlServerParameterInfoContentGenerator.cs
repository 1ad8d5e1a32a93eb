/*
 * Return text for SQL Server parameter info. Table-valued and built-in table functions show
 * "returns table". A synonym is described through the declaration it references, and everything
 * else falls back to the base generator.
 */
using System;
using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
using Devart.SytaTor.DeclarationRepository;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features
{
    internal class SqlServerParameterInfoContentGenerator : ParameterInfoContentGenerator
    {
        public override string GetReturnText(IDeclaration declaration)
        {
            if (declaration.Type == DeclarationType.TableValuedFunction || declaration.Type == DeclarationType.BuiltInTableFunction)
                return "returns table";
            if (declaration.Type == DeclarationType.Synonym)
            {
                // Every Synonym declaration is cast to ReferenceDeclaration. A synonym of a
                // table-valued function gets the table text; otherwise the base is asked about the
                // referenced declaration, not the synonym.
                var synonym = (ReferenceDeclaration)declaration;
                if (synonym.ReferencedDeclaration != null && synonym.ReferencedDeclaration.Type == DeclarationType.TableValuedFunction)
                    return "returns table";
                return base.GetReturnText(synonym.ReferencedDeclaration);
            }
            return base.GetReturnText(declaration);
        }
    }
}
