/*
 * Contract for object explorer commands on database objects: read-only flags for search mode,
 * explorer use and command availability, plus Can checks paired with delete, navigate and clear
 * actions.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using System.Collections.Generic;

namespace App.ObjectExplorerCommands
{
	internal interface IObjectExplorerCommands
	{
		ObjectSearchMode SearchMode
		{
			get;
		}

		bool UseObjectExplorer
		{
			get;
		}

		bool IsCommandEnable
		{
			get;
		}

		bool CanDeleteObjects(IEnumerable<IDbObject> objects);

		void DeleteObjects(IEnumerable<IDbObject> objects);

		bool CanNavigateToSource();

		void NavigateToExplorer(IEnumerable<IDbObject> objects);

		bool CanClearAll();

		void Clear();
	}
}
