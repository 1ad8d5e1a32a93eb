using System;
using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// The connection categories of a provider (one instance per provider in
	/// <see cref="Instances"/>): which category a server or database belongs to.
	/// </summary>
	public class CategoryHelper
	{
		private static readonly CategoryInstances instances = new CategoryInstances();

		public static CategoryInstances Instances
		{
			get { return instances; }
		}

		/// <summary>
		/// Raised when the categories of the provider's connections change.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// The category of the server's database (or of the server when inherit is true and the
		/// database has none); Guid.Empty when none is assigned. This build assigns no
		/// categories.
		/// </summary>
		public Guid GetCategoryId(string serverIdentity, string databaseName, bool inherit)
		{
			return Guid.Empty;
		}

		/// <summary>
		/// The category of the connection's database (or of its server); Guid.Empty without a
		/// connection.
		/// </summary>
		public static Guid GetConnectionCategory(IDataConnectionSupport connection)
		{
			if (connection == null)
			{
				return Guid.Empty;
			}
			return Instances[Constants.SqlProviderId].GetCategoryId(connection.ServerIdentity, connection.Database, true);
		}

		protected void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The helpers by provider id, made on first use.
		/// </summary>
		public class CategoryInstances
		{
			private readonly Dictionary<Guid, CategoryHelper> helpers = new Dictionary<Guid, CategoryHelper>();

			public CategoryHelper this[Guid providerId]
			{
				get
				{
					lock (helpers)
					{
						CategoryHelper helper;
						if (!helpers.TryGetValue(providerId, out helper))
						{
							helper = new CategoryHelper();
							helpers.Add(providerId, helper);
						}
						return helper;
					}
				}
			}
		}
	}
}
