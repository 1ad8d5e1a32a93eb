using System;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
	/// <summary>
	/// The places every server has; a server's factory derives from it, makes its own places and
	/// hands the others here.
	/// </summary>
	internal class CodeContextsFactory : ICodeContextsFactory
	{
		public CodeContextsFactory(IIocContainer iContainer)
		{
			Container = iContainer;
		}

		protected IIocContainer Container { get; private set; }

		public virtual ICodeContext CreateContext(CodeContexts anContextType, string conn = null)
		{
			switch (anContextType)
			{
				case CodeContexts.OrderBy:
					return new OrderByContext(anContextType);
				case CodeContexts.OrderByWindow:
					return new OrderByWindowContext(anContextType);
				case CodeContexts.DefaultValue:
					return new DefaultValueContext(anContextType);
				case CodeContexts.DataType:
					return new DataTypeContext(anContextType);
				case CodeContexts.Routine:
					return new CodeContext(anContextType, DeclarationType.Routine | DeclarationType.Schema);
				case CodeContexts.RoutineParameters:
					return new CodeContext(anContextType, DeclarationType.Parameter, DeclarationType.Routine);
				case CodeContexts.Trigger:
					return new CodeContext(anContextType, DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Schema);
				default:
					// Places that offer no declarations (right after CREATE, DDL keywords).
					return new CodeContext(anContextType);
			}
		}

		/// <summary>
		/// Adds kinds to every place of the class and of the classes derived from it.
		/// </summary>
		public static void AddTypesToContext(Type contextType, BitSet types, BitSet ownerTypes, BitSet directOwnerTypes, BitSet localTypes)
		{
			CodeContext.AdjustDefaults(contextType, true, types, ownerTypes, directOwnerTypes, localTypes);
		}

		/// <summary>
		/// Takes kinds away from every place of the class and of the classes derived from it.
		/// </summary>
		public static void RemoveTypesFromContext(Type contextType, BitSet types, BitSet ownerTypes, BitSet localTypes)
		{
			CodeContext.AdjustDefaults(contextType, false, types, ownerTypes, null, localTypes);
		}
	}
}
