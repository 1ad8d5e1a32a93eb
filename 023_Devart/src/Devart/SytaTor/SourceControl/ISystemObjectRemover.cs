using System;

namespace Devart.SytaTor.SourceControl
{
    public interface ISystemObjectRemover
    {
        /// <summary>
        /// Returns a predicate that decides which database objects are treated as system objects to
        /// be removed.
        /// </summary>
        Predicate<IDbObject> CreateSystemObjectRemover();
    }
}
