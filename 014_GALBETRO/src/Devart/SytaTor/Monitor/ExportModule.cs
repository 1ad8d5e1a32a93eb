/*
 * Reports the two types, a document factory and a monitor module, that this assembly exports.
 */
using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;
using GALBETRO;

// ReSharper disable once CheckNamespace
namespace Devart.SytaTor.Monitor
{
	public class ExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports() => new[] { typeof(DocumentFactory), typeof(MonitorModule) };
	}
}
