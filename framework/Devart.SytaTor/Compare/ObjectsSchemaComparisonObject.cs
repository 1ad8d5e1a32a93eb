using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A pair of a comparison of objects: the schema objects compared and the objects of the
	/// sides they were made from.
	/// </summary>
	public class ObjectsSchemaComparisonObject : ISchemaComparisonObject
	{
		public ObjectsSchemaComparisonObject(SchemaComparisonObject pair, IDbObject sourceObject, IDbObject targetObject)
		{
			Pair = pair;
			SourceObject = sourceObject;
			TargetObject = targetObject;
		}

		/// <summary>
		/// The pair of schema objects.
		/// </summary>
		public SchemaComparisonObject Pair { get; private set; }

		public string ObjectType
		{
			get { return Pair.ObjectType; }
		}

		public string SchemaName
		{
			get { return (Pair.Source ?? Pair.Target).SchemaName; }
		}

		public string Name
		{
			get { return (Pair.Source ?? Pair.Target).Name; }
		}

		public ComparisonState State
		{
			get { return Pair.State; }
		}

		public IDbObject SourceObject { get; private set; }

		public IDbObject TargetObject { get; private set; }

		public string SourceScript
		{
			get { return Pair.Source != null ? Pair.Source.Ddl : null; }
		}

		public string TargetScript
		{
			get { return Pair.Target != null ? Pair.Target.Ddl : null; }
		}

		public bool Include
		{
			get { return Pair.Include; }
			set { Pair.Include = value; }
		}

		public bool IncludedAsDependency { get; set; }

		public override string ToString()
		{
			return ObjectType + " " + (string.IsNullOrEmpty(SchemaName) ? Name : SchemaName + "." + Name) + ": " + State;
		}
	}
}
