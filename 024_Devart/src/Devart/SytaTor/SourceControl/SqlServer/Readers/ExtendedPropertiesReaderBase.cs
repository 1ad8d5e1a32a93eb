using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers {
	/// <summary>
	/// Base of the readers of extended properties: ReadExtendedProperty makes the property of a
	/// row (name and value), AddProperty adds it under the Parent the reader gave it.
	/// </summary>
	internal abstract class ExtendedPropertiesReaderBase : ServerObjectReader {
		protected ExtendedPropertiesReaderBase(string name)
			: base(name) {
		}

		protected SqlExtendedPropertyModel ReadExtendedProperty(IDataReader reader) {
			SqlExtendedPropertyModel model = new SqlExtendedPropertyModel(CreateModelPath());
			model.Name = ReaderHelper.GetValueOrDefault<string>(reader, "name", null);
			object value = ReaderHelper.IndexOf(reader, "property_value") >= 0 ? reader.GetValue(ReaderHelper.IndexOf(reader, "property_value")) : null;
			model.Value = value == null || value is DBNull ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			return model;
		}

		protected void AddProperty(SqlExtendedPropertyModel model, DbObjectType parentType) {
			AddModel(model);
		}
	}
}
