/*
 * Turns extended-property rows of one object kind into property models. The constructor fixes the
 * kind and the query text, and Read gives each row that names a parent a reference to that parent
 * before adding it.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.SourceControl.SqlServer;

namespace Ks
{
    /// <summary>
    /// The older base of the readers of the extended properties of database objects of one
    /// kind: each row's property (name, property_value) belongs to the object named by parent.
    /// </summary>
    internal abstract class DatabaseObjectExtendedPropertiesReader : ServerObjectReader
    {
        private readonly DbObjectType objectType;
        private readonly string query;

        /// <summary>
        /// The reader name is the kind's Name plus "ExtendedProperties", so a kind named Table
        /// gives "TableExtendedProperties".
        /// </summary>
        protected DatabaseObjectExtendedPropertiesReader(DbObjectType objectType, string query) : base(objectType.Name + "ExtendedProperties")
        {
            this.objectType = objectType;
            this.query = query;
        }

        /// <summary>
        /// The database argument is ignored, so every database gets the same query text.
        /// </summary>
        public override string GetQuery(string database)
        {
            return this.query;
        }

        public override void Read(IDataReader reader)
        {
            string parent = ReaderHelper.GetValueOrDefault<string>(reader, "parent", null);
            // Rows with a null or missing parent are skipped, so no property is added without an
            // owner.
            if (parent == null)
                return;
            SqlExtendedPropertyModel model = new SqlExtendedPropertyModel(this.CreateModelPath());
            model.Name = ReaderHelper.GetValueOrDefault<string>(reader, "name", null);
            // GetOrdinal throws when the property_value column is absent; the name column instead
            // falls back to null.
            object value = reader.GetValue(reader.GetOrdinal("property_value"));
            // Invariant culture keeps the text the same on every locale, so 1.5 becomes "1.5".
            model.Value = value == null || value is DBNull ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            model.Parent = this.CreateReference(parent, this.objectType);
            this.AddModel(model);
        }
    }
}
