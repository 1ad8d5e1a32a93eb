/*
 * Builds a predicate that matches any object whose IsSystem is true, any object named guest, and a
 * Schema named dbo, with names compared case-insensitively; && binds before ||.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SourceControl;

namespace Ks
{
    internal class SqlSystemObjectRemover : ISystemObjectRemover
    {
        public Predicate<IDbObject> CreateSystemObjectRemover()
        {
            return o => (o.ObjectType == "Schema" &&
                         o.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) ||
                         o.Name.Equals("guest", StringComparison.OrdinalIgnoreCase) || o.IsSystem);
        }
    }
}
