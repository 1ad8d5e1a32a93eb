/*
 * Seven named kinds of database user, from login and password users to certificate, key, Windows
 * and external ones.
 */
namespace Devart.SytaTor.Security.SqlServer
{
    internal enum SqlUserType
    {
        WithLogin,
        WithoutLogin,
        FromCertificate,
        FromAsymmetricKey,
        WindowsUser,
        WithPassword,
        ExternalUser

    }
}
