/*
 * Declares a factory that yields a predicate over database objects.
 */
using System;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SourceControl
{
    public interface ISystemObjectRemover
    {
        Predicate<IDbObject> CreateSystemObjectRemover();
    }
}
