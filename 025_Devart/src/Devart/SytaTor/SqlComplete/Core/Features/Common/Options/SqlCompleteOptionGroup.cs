using System;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Options
{
	/// <summary>
	/// Common options of SQL Complete; each server provider derives its own group from it.
	/// </summary>
	public abstract class SqlCompleteOptionGroup : OptionGroup
	{
		private readonly IIocContainer container;

		private readonly IgnoreDatabasesGroup ignoreDatabases;

		protected SqlCompleteOptionGroup(IIocContainer container)
		{
			this.container = container;
			ignoreDatabases = CreateIgnoreDatabaseGroup();
		}

		/// <summary>
		/// The container the group was created with.
		/// </summary>
		protected IIocContainer Container
		{
			get { return container; }
		}

		/// <summary>
		/// The databases whose objects completion leaves out, as the provider's group makes them.
		/// </summary>
		public IgnoreDatabasesGroup IgnoreDatabases
		{
			get { return ignoreDatabases; }
		}

		/// <summary>
		/// A new group of the same type with the same container and the same values.
		/// </summary>
		public override IOptionGroup Clone()
		{
			IOptionGroup clone = (IOptionGroup)Activator.CreateInstance(GetType(), new object[] { container });
			CopyTo(clone);
			return clone;
		}

		protected virtual IgnoreDatabasesGroup CreateIgnoreDatabaseGroup()
		{
			return new IgnoreDatabasesGroup(container);
		}
	}
}
