/*
 * A shell module that registers SQL search help keywords on Attach; Detach calls Dispose, and the
 * remaining lifecycle methods have empty bodies.
 */
using System;
using System.Runtime.InteropServices;
using Devart.Shell;

namespace Devart.SytaTor.SqlSearch
{
	[Guid("F2D8E607-1A5A-4510-B3A9-F88CBC894182")]
	[Module("F2D8E607-1A5A-4510-B3A9-F88CBC894182",
		false, Feature = "Search")]
	public class Module: IModule, IDisposable
	{
		public Module()
		{
		}

		public void Dispose()
		{
		}

		public virtual void Attach()
		{
			SqlSearchHelpKeywords.Register();
		}

		public virtual void Detach()
		{
			Dispose();
		}

		public void InitializeCommands()
		{
		}

		public void Setup()
		{
		}
	}
}
