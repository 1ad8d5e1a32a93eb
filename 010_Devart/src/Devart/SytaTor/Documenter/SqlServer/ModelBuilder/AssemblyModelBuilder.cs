/*
 * Builds the documentation models for a SQL Server CLR assembly. Build(owner) creates an empty
 * template with the same property and member keys but null values. Build(model, owner, context)
 * fills those keys from a SqlAssemblyModel, and it gets the signature text by reflecting over the
 * assembly in a named reflection domain. BuildDependencies must run later for the same doc model:
 * it takes that model's domain out of _domains, unloads the domain, swaps the owner-name string
 * for the matching user doc model and adds the dependency lists. Every access to _domains takes a
 * lock on the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Devart.Common;
using Devart.SytaTor.Display;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels.SqlServer.DataProviders;
using Devart.SytaTor.DbObjectModels.SqlServer.DataProviders.TransactionSql;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ModelBuilder;
using Devart.SytaTor.Documenter.SqlServer.ModelBuilder;
using Devart.SytaTor.UI;
using Devart.SytaTor.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer.ModelBuilder
{
	internal class AssemblyModelBuilder : IModelBuilder, IEmptyModelBuilder
	{
		private ITextCache _textCache;
		private AssemblyReflectionManager _reflectionManager;
		/// <summary>
		/// Maps each filled assembly doc model to the reflection domain name used for it.
		/// GetAssemblySignatures adds the entry and BuildDependencies removes it.
		/// </summary>
		private Dictionary<IDocModel, string> _domains;

		public AssemblyModelBuilder(ITextCache textCache)
		{
			_textCache = textCache;
			_reflectionManager = new AssemblyReflectionManager();
			_domains = new Dictionary<IDocModel, string>();
		}

		public IDocModel Build(IDocModel owner)
		{
			// Uses the same keys and captions as the filled Build below but with null values.
			var docModel = new DocModel("Assembly")
			{
				Owner = owner
			};
			docModel.AddProperty(new IncludableProperty("Visibility", null, PresentationType.Label,
				SqlDocumenterSR.PropertyNameVisibility));
			docModel.AddProperty(new IncludableProperty("Permission", null, PresentationType.Label,
				DocumenterSR.PropertyNamePermission));
			docModel.AddProperty(new IncludableProperty("UserOwner", null, PresentationType.Label,
				DocumenterSR.PropertyNameOwner));

			docModel.AddMember(
				new IncludableProperty("SignatureText", null, PresentationType.Code, true, SqlDocumenterSR.PropertyNameSignatures));
			docModel.AddMember(new IncludableProperty("RelatedFiles", null, PresentationType.List, true,
				SqlDocumenterSR.PropertyNameRelatedFiles));
			docModel.AddMember(new IncludableProperty("Description", null, PresentationType.Text,
				DocumenterSR.PropertyNameDescription));
			docModel.AddMember(new IncludableProperty("Permissions", null, PresentationType.Table, true,
				DocumenterSR.PropertyNamePermissions));
			docModel.AddMember(new IncludableProperty("ExtendedProperties", null, PresentationType.Table, true,
				SqlDocumenterSR.PropertyNameExtendedProperties));
			docModel.AddMember(new IncludableProperty("SqlScript", null, PresentationType.Code, true,
				DocumenterSR.PropertyNameSqlScript));
			docModel.AddMember(new IncludableProperty("DependsOn", null, PresentationType.DisplayList, true,
				SqlDocumenterSR.PropertyNameDependsOn));
			docModel.AddMember(new IncludableProperty("UsedBy", null, PresentationType.DisplayList, true,
				SqlDocumenterSR.PropertyNameUsedBy));

			return docModel;
		}

		public IDocModel Build(IDbObjectModel model, IDocModel owner, BuilderContext context)
		{
			// Throws InvalidCastException if the model is not a SqlAssemblyModel.
			SqlAssemblyModel assemblyModel = (SqlAssemblyModel)model;
			var docModel = new DocModel("Assembly")
			{
				Id = assemblyModel.UID,
				ImageId = 2405,
				Name = assemblyModel.Name
			};
			// The fourth argument is false when the assembly's parent object is a system object.
			bool isVsDescriptionDocModelMember = !assemblyModel.Parent.Object.IsSystem;
			docModel.AddMember(new IncludableProperty("Description", AssemblyModelBuilderUtils.GetObjectDescription(assemblyModel), PresentationType.Text,
				isVsDescriptionDocModelMember, DocumenterSR.PropertyNameDescription));

			docModel.Owner = owner;

			docModel.AddProperty(new IncludableProperty("Visibility", assemblyModel.IsVisible, PresentationType.Label,
				SqlDocumenterSR.PropertyNameVisibility));
			docModel.AddProperty(new IncludableProperty("Permission", GetPermissionDisplayName(assemblyModel.Permission),
				PresentationType.Label, DocumenterSR.PropertyNamePermission));
			// Stores only the owner's name here, or an empty string when there is no owner.
			// BuildDependencies later replaces this string with the user doc model whose name
			// matches.
			docModel.AddProperty(new IncludableProperty("UserOwner",
				assemblyModel.Owner == null ? string.Empty : assemblyModel.Owner.Name, PresentationType.Label,
				DocumenterSR.PropertyNameOwner));

			// If resolving the assembly fails, SignatureText holds the error messages instead of
			// signatures. Exceptions of any other type propagate to the caller.
			try
			{
				ModelBuilderUtils.AddCodeProperty(_textCache, docModel,
					GetAssemblySignatures(model, docModel), "SignatureText",
					SqlDocumenterSR.PropertyNameSignatures, true);
			}
			catch (AssemblyResolveException aex)
			{
				//Suppress Assembly Resolve Exceptions for Trusted Assemblies
				CodeSignatures signature = new CodeSignatures();
				if (aex.InnerException == null)
				{
					signature.ExceptionMessages = new List<string> { aex.Message };
				}
				else
				{
					// Messages run from outer to inner. An exception whose inner exception A
					// itself wraps B gives the list [outer, A, B].
					List<string> exMessageList = new List<string> { aex.Message };
					Exception lastException = aex.InnerException;
					do
					{
						exMessageList.Add(lastException.Message);
						lastException = lastException.InnerException;
					} while (lastException != null);

					signature.ExceptionMessages = exMessageList;
				}

				ModelBuilderUtils.AddCodeProperty(_textCache, docModel,
					signature.ToString(), "SignatureText",
					SqlDocumenterSR.PropertyNameSignatures, true);
			}

			#region Files description

			// FileName fills both the File and the OriginalFilename entries. The list capacity of
			// 3 matches the three entries.
			var sqlFileSource = assemblyModel.Source;
			var relatedFiles = new IncludableList<IProperty>(3);
			relatedFiles.Add(new IncludableProperty("File", sqlFileSource.FileName, PresentationType.Label,
				SqlDocumenterSR.PropertyNameFile));
			relatedFiles.Add(new IncludableProperty("OriginalFilename", sqlFileSource.FileName, PresentationType.Label,
				SqlDocumenterSR.PropertyNameOriginalFilename));
			// Length is the length of the stored binary source.
			relatedFiles.Add(new IncludableProperty("Length",
				assemblyModel.Source.BinarySource.Length, PresentationType.Label, DocumenterSR.PropertyNameLength));

			docModel.AddMember(new IncludableProperty("RelatedFiles", relatedFiles, PresentationType.List, true,
				SqlDocumenterSR.PropertyNameRelatedFiles));

			#endregion

			AssemblyModelBuilderUtils.BuildPermissions(assemblyModel, ((DbObjectModel)assemblyModel).Parent.Object, docModel);
			AssemblyModelBuilderUtils.BuildExtendedProperties(assemblyModel, docModel);

			// The script is produced through the container and connection support carried by the
			// context.
			ModelBuilderUtils.AddSqlScriptProperty(context.Container, context.ConnectionSupport, _textCache, model, docModel);

			return docModel;
		}

		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> relations)
		{
			// Stays null when no domain was recorded for this model, for example when signature
			// reflection threw before recording it. In that case nothing is unloaded.
			string domain;
			lock(_domains)
			{
				if (_domains.TryGetValue(model, out domain))
				{
					// The entry is removed under the lock, but the unload below runs outside it.
					_domains.Remove(model);
				}
			}
			if (!string.IsNullOrEmpty(domain))
			{
				_reflectionManager.UnloadDomain(domain);
			}

			IProperty prop = model.GetProperty("UserOwner");
			// Expects the value still to be the name string that Build set (or null in a
			// template). If it already holds a DocModel, the cast throws.
			string userOwner = (string) (prop.Value);

			// relations must have a User entry, or the indexer throws. The first user whose name
			// matches exactly, case-sensitively, wins. If none matches, the value stays the name
			// string.
			foreach (DocModel u in relations[DbObjectType.User])
				if (string.Equals(u.Name, userOwner))
				{
					prop.Value = u;
					break;
				}
			AssemblyModelBuilderUtils.BuildDependsOnUsedBy(model, relations);
		}

		/// <summary>
		/// Retrieving Assembly Reflection Information
		/// </summary>
		private string GetAssemblySignatures(IDbObjectModel model, IDocModel owner)
		{
			// The name comes from the owner of the assembly's doc model. All assemblies under
			// owners with the same name therefore share one domain.
			string domain = GetDomainName(owner.Owner);

			lock (_domains)
			{
				// Dictionary.Add throws ArgumentException if the same doc model is recorded twice.
				_domains.Add(owner, domain);
			}

			// The first time a domain is used, every member of the parent object that has this
			// assembly's type is loaded into it. That lets references between those assemblies
			// resolve.
			if (!_reflectionManager.IsDomainExists(domain))
			{
				//if there is not referenced assembly loaded yet,
				//preload all assemblies from CLR
				foreach (AssemblyFile assemblyFile in model.Parent.Object.Members.GetMembersOfType(model.Type).Select(m => ((SqlAssemblyModel)m).Source))
					_reflectionManager.LoadAssembly(assemblyFile, domain);
			}

			AssemblyFile file = ((SqlAssemblyModel) model).Source;
			// Loads this assembly's reflection info again, even when the preload above already
			// loaded it. The returned object is what gets reflected.
			var assemblyReflectionInfo = _reflectionManager.LoadAssembly(file, domain); 

			return assemblyReflectionInfo.Reflect(reflectionAssembly =>
			                                          {
			                                              CodeSignatures codeSignatures = new CodeSignatures();

			                                              //build referenced assemblies section
			                                              foreach (var refAssembly in reflectionAssembly.GetReferencedAssemblies())
			                                              {
			                                                  // mscorlib is left out of the reference list. The
			                                                  // comparison is exact and case-sensitive.
			                                                  if (!refAssembly.Name.Equals("mscorlib"))
			                                                  {
			                                                      codeSignatures.ReferenceAssemblies.Add(refAssembly.Name);
			                                                  }
			                                              }

			                                              //build type signatures section
			                                              Func<Type, string> getTypeFullName = type => type.FullName ?? string.Join(".", type.Namespace, type.Name);
			                                              // getTypeFullName falls back to Namespace.Name when
			                                              // FullName is null. string.Join treats a null
			                                              // namespace as empty, so a type T with no namespace
			                                              // gives ".T". GetExportedTypes returns only the
			                                              // public types that are visible outside the
			                                              // assembly.
			                                              foreach (Type type in reflectionAssembly.GetExportedTypes())
			                                              {
			                                                  TypeSignature signature = new TypeSignature();
			                                                  // Value types, enums included, are labelled struct.
			                                                  // Everything else, interfaces included, is labelled
			                                                  // class.
			                                                  signature.TypeName = type.IsValueType ? "struct" : "class";
			                                                  signature.Name = getTypeFullName(type);

			                                                  foreach (Type interfaceType in type.GetInterfaces())
			                                                  {
			                                                      signature.InheritInterfaces.Add(getTypeFullName(interfaceType));
			                                                  }

			                                                  // Walks the whole base chain. A class derived from
			                                                  // Exception lists Exception and then Object, while
			                                                  // an interface has a null BaseType and lists
			                                                  // nothing.
			                                                  for (Type parentType = type.BaseType; parentType != null; parentType = parentType.BaseType)
			                                                  {
			                                                      signature.InheritObjects.Add(getTypeFullName(parentType));
			                                                  }

			                                                  foreach (var method in type.GetMethods())
			                                                  {
			                                                      // Special-name methods such as property and event
			                                                      // accessors and operators are skipped, so properties
			                                                      // appear only in the section below.
			                                                      if (!method.IsSpecialName)
			                                                          signature.Methods.Add(method.ToString());
			                                                  }

			                                                  foreach (var property in type.GetProperties())
			                                                  {
			                                                      // Builds the accessor part. A readable, writable
			                                                      // property gives "get; set; ", a read-only one gives
			                                                      // "get; ".
			                                                      string __rw = string.Empty;
			                                                      if (property.CanRead)
			                                                          __rw = "get; ";
			                                                      if (property.CanWrite)
			                                                          __rw = __rw + "set; ";

			                                                      // For an Int32 property Count with both accessors,
			                                                      // the format gives "Int32 Count { get; set; }".
			                                                      signature.Properties.Add(string.Format("{0} {{ {1}}}", property.ToString(), __rw));
			                                                  }

			                                                  codeSignatures.TypeSignatureList.Add(signature);
			                                              }

			                                              return codeSignatures.ToString();
			                                          });
		}

		private string GetDomainName(IDocModel model)
		{
			// An owner named Sales gives "ReflectionOnly_Sales".
			return "ReflectionOnly_" + model.Name;
		}

		#region Auxiliary methods

		/// <summary>
		/// Maps the permission to its T-SQL permission-set keyword.
		/// </summary>
		private string GetPermissionDisplayName(AssemblyPermission type)
		{
			switch (type)
			{
				case AssemblyPermission.ExternalAccess:
					return "EXTERNAL_ACCESS";
				case AssemblyPermission.Safe:
					return "SAFE";
				case AssemblyPermission.Unsafe:
					return "UNSAFE";
				default:
					// Any other permission value is shown as the shared not-available text.
					return NotAvailableValue.Value.ToString();
			}
		}

		#endregion
	}
}
