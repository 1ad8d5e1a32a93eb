using System.Collections.Generic;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// The objects of a linked database as source control compares them: built from the object
	/// models a repository read.
	/// </summary>
	public interface ISourceControlRepository
	{
		IObjectRepository Repository { get; }

		/// <summary>
		/// The database's objects (system objects left out); the texts of the objects that keep
		/// theirs in a cache go to textCache (may be null).
		/// </summary>
		IList<IDbObject> GetObjects(ITextCache textCache);
	}
}
