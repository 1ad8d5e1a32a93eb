/*
 * Declares a module that reports which types it exports.
 */
using System;
using System.Collections.Generic;

namespace Devart.Shell.Integration.Interfaces
{
	public interface IExportModule
	{
		IEnumerable<Type> GetExports();
	}
}
