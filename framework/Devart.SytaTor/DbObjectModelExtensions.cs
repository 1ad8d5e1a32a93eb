namespace Devart.SytaTor
{
	public static class DbObjectModelExtensions
	{
		/// <summary>
		/// The name of the database the model is or lies in (along its Parent references); null
		/// when it lies in none.
		/// </summary>
		public static string GetDatabaseName(this IDbObjectModel model)
		{
			if (model.Type == DbObjectType.Database)
			{
				return model.Name;
			}
			for (IDbObjectReference reference = model.Parent; reference != null; reference = reference.Parent ?? (reference.Object != null ? reference.Object.Parent : null))
			{
				if (reference.ObjectType == DbObjectType.Database)
				{
					return reference.Name;
				}
			}
			return null;
		}
	}
}
