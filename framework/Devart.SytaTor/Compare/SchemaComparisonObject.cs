namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A pair of a schema comparison: the object of one kind and (mapped) name on each side, the
	/// state the comparison found and whether the synchronization includes it.
	/// </summary>
	public class SchemaComparisonObject : IComparisonObject
	{
		public SchemaComparisonObject(SchemaObject source, SchemaObject target, ComparisonState state)
		{
			Source = source;
			Target = target;
			State = state;
			Include = state != ComparisonState.Equal;
		}

		/// <summary>
		/// The object on the source side; null when only the target holds it.
		/// </summary>
		public SchemaObject Source { get; private set; }

		/// <summary>
		/// The object on the target side; null when only the source holds it.
		/// </summary>
		public SchemaObject Target { get; private set; }

		public ComparisonState State { get; set; }

		/// <summary>
		/// Whether the synchronization scripts this pair (by default every pair that is not equal).
		/// </summary>
		public bool Include { get; set; }

		/// <summary>
		/// Whether the synchronization scripts this pair (Include), as the result's check box
		/// shows it.
		/// </summary>
		public bool IncludeInScript
		{
			get { return Include; }
			set { Include = value; }
		}

		/// <summary>
		/// Whether the pair may be included at all.
		/// </summary>
		public bool CanIncludeInScript
		{
			get { return canIncludeInScript; }
			protected set { canIncludeInScript = value; }
		}

		private bool canIncludeInScript = true;

		/// <summary>
		/// Whether the pair is scripted because an included pair depends on it.
		/// </summary>
		public bool IncludedAsDependency { get; set; }

		/// <summary>
		/// What differs between the two objects; null unless the state is Different.
		/// </summary>
		public SchemaObjectDifference Difference
		{
			get { return State == ComparisonState.Different ? new SchemaObjectDifference(RebuildType.None) : null; }
		}

		public string ObjectType
		{
			get { return (Source ?? Target).ObjectType; }
		}

		/// <summary>
		/// The name shown for the pair: the source's full name, else the target's.
		/// </summary>
		public string Name
		{
			get { return (Source ?? Target).FullName; }
		}

		public string SourceDdl
		{
			get { return Source != null ? Source.Ddl : string.Empty; }
		}

		public string TargetDdl
		{
			get { return Target != null ? Target.Ddl : string.Empty; }
		}

		public override string ToString()
		{
			return ObjectType + " " + Name + ": " + State;
		}
	}
}
