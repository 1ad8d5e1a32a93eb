using System;
using Devart.Shell;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Base of the objects read from a connection. An object made in an editor and not yet in the
	/// database is IsNotCreated; ObjectId is the server's id of an object read from the catalog.
	/// </summary>
	public abstract class DbObject : IDbObject, ICloneable
	{
		protected DbObject(IIocContainer container, string name, string owner, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
		{
			IocContainer = container;
			Name = name;
			Owner = owner;
			ConnectionSupport = connectionSupport;
			ServerInformation = serverInformation ?? (connectionSupport != null ? connectionSupport.ServerInformation : null);
		}

		public IIocContainer IocContainer { get; private set; }

		public string Name { get; set; }

		public string Owner { get; set; }

		public abstract string ObjectType { get; }

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public IServerInformation ServerInformation { get; private set; }

		/// <summary>
		/// The object holding this one, or null.
		/// </summary>
		public virtual IDbObject OwnerObject => null;

		/// <summary>
		/// The schema of a schema object: its owner.
		/// </summary>
		public virtual string SchemaName => Owner;

		/// <summary>
		/// The database the object is in, or null for a server-level object (or one not set).
		/// </summary>
		public virtual IDbObject Database
		{
			get { return database; }
			set { database = value; }
		}

		private IDbObject database;

		/// <summary>
		/// The server's id of the object; -1 for an object that is not created.
		/// </summary>
		public int ObjectId { get; set; } = -1;

		/// <summary>
		/// True for an object made in an editor that is not in the database yet.
		/// </summary>
		public bool IsNotCreated { get; set; }

		/// <summary>
		/// Existing for an object read from the database, New for one not created yet.
		/// </summary>
		public DbObjectState ObjectState => IsNotCreated ? DbObjectState.New : DbObjectState.Existing;

		/// <summary>
		/// True for an object the server itself defines (fixed roles, dbo, guest, sys, ...).
		/// </summary>
		public bool IsSystem { get; set; }

		/// <summary>
		/// Empty here: the kinds that can be scripted give their own text.
		/// </summary>
		public virtual string GetAlterText(IDbObject original)
		{
			return string.Empty;
		}

		public virtual IDbObject CloneTo(string owner)
		{
			DbObject clone = (DbObject)Clone();
			if (owner != null)
			{
				clone.Owner = owner;
			}
			return clone;
		}

		/// <summary>
		/// A member-wise copy; kinds holding lists copy them in CloneInternal.
		/// </summary>
		public object Clone()
		{
			DbObject clone = (DbObject)MemberwiseClone();
			CloneInternal(clone);
			return clone;
		}

		protected virtual void CloneInternal(DbObject clone)
		{
		}

		public override string ToString()
		{
			return Name;
		}
	
		public virtual string FullName
		{
			get { return string.IsNullOrEmpty(SchemaName) ? Name : SchemaName + "." + Name; }
		}
}
}
