/*
 * Defines a contract for producing text from an object and document model.
 */
using Devart.SytaTor;
using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.Documenter.SqlServer.InformationDataSource
{
    internal interface IDescriptionDecorator
    {
        string GetText(IDbObjectModel owner, IDocModel docModel);
    }
}
