using System.Collections.Generic;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Prepares a query of Queries for the server: keeps the #if(...)# branches its version and
	/// edition select, and puts the sys.objects type codes of the kind in place of {0}.
	/// </summary>
	internal static class CatalogQuery
	{
		public static string Prepare(string query, IServerInformation info, DbObjectType kind)
		{
			if (query == null)
				return null;
			int version = info != null ? info.ServerVersionNumber : 0;
			bool azure = info != null && info.GetProperty<bool>("IsSqlAzure");
			bool synapse = info != null && info.GetProperty<bool>("IsAzureSynapse");
			string text = new Devart.SytaTor.StringTemplate.TemplateProcessor().Format(query, new Dictionary<string, object>
			{
				{ "is_azure", azure },
				{ "is_azure_synapse", synapse },
				{ "is_2005", version >= 9000000 },
				{ "is_2008", version >= 10000000 },
				{ "is_2012", version >= 11000000 },
				{ "is_2014", version >= 12000000 },
				{ "is_2016", version >= 13000000 },
				{ "is_2017", version >= 14000000 },
				{ "is_2019", version >= 15000000 },
				{ "is_2022", version >= 16000000 },
			});
			if (kind != null && text.Contains("{0}"))
				text = text.Replace("{0}", Readers.BaseObjectType.GetTypeCodes(kind));
			return text;
		}
	}
}
