/*
 * Lists the documenter types a host loads and, through DocumenterIocRegistration, registers three
 * services in the container builder it is given.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter's types the hosts load.
	/// </summary>
	public class DocumenterExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			return new[] { typeof(DocumenterIocRegistration), typeof(DocumenterModule), typeof(DocumenterDocumentFactory) };
		}
	}

	/// <summary>
	/// Registers the documenter's own services.
	/// </summary>
	[IocRegistration]
	internal class DocumenterIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			// DocumenterImageProvider is registered under IImageProvider, the interface the
			// Markdown generator looks for; the other two services are registered as their own
			// types.
			builder.Register<DocumenterImageProvider, IImageProvider>();
			builder.Register<DocModelUtils, DocModelUtils>();
			builder.Register<Serialization.DocConnectionSerializer, Serialization.DocConnectionSerializer>();
		}
	}
}
