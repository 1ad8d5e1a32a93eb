/*
 * Reports one constant links file name through the ILinksFileNameProvider interface.
 */
namespace Devart.SytaTor.SourceControl.SqlServer
{
    internal class SqlFileNameProvider : ILinksFileNameProvider
    {
        public string LinksFileName => "sclinks.xml";
    }
}
