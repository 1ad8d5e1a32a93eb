using System.Collections.Generic;

namespace Devart.SytaTor.StringTemplate
{
	/// <summary>
	/// Expands the conditional blocks of a query template: #if(expression)# ... [#else# ...]
	/// #endif#, nested as needed. An expression combines parameter names with !, &amp;&amp; and ||
	/// (&amp;&amp; binds first), e.g. #if(is_2012&amp;&amp;!is_azure)#.
	/// </summary>
	public interface IStringTemplate
	{
		/// <param name="template">The template text.</param>
		/// <param name="parameters">The parameters by name; a missing name, null or false is false.</param>
		string Format(string template, IDictionary<string, object> parameters);

		/// <param name="template">The template text.</param>
		/// <param name="parameters">The parameters as name/value pairs.</param>
		string Format(string template, params KeyValuePair<string, object>[] parameters);
	}
}
