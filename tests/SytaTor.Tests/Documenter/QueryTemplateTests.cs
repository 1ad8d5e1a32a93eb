/*
 * Runs one fixed query through the container's IStringTemplate with different parameter sets and
 * compares the exact text produced. Lines of a branch are kept only when its condition holds, the
 * directive lines themselves are always dropped, and an inner block counts only when its outer
 * block holds. Format resolves the template inside DocumenterHost, where the container is set up.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.StringTemplate;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The query template the catalog readers write their version-dependent SQL with
	/// (#if(is_2012&amp;&amp;!is_azure)# ... #else# ... #endif#), as the container gives it.
	/// </summary>
	[Collection("ServiceManager")]
	public class QueryTemplateTests
	{
		private const string Query = "SELECT\r\n  t.name\r\n#if(is_2012&&!is_azure)#\r\n  , t.is_system\r\n#else#\r\n  , null AS is_system\r\n#endif#\r\n#if(is_2014)#\r\n  , t.is_memory_optimized\r\n#if(is_2016||is_azure&&is_2014)#\r\n  , t.temporal_type\r\n#endif#\r\n#endif#\r\nFROM sys.tables t";

		private static string Format(params KeyValuePair<string, object>[] parameters)
		{
			string result = null;
			DocumenterHost.Run((container, folder) => result = ServiceManager.Container.Resolve<IStringTemplate>().Format(Query, parameters));
			return result;
		}

		private static KeyValuePair<string, object> P(string name, bool value)
		{
			return new KeyValuePair<string, object>(name, value);
		}

		[Fact]
		public void KeepsTheBranchesThatHoldAndDropsTheDirectiveLines()
		{
			// is_2012 true and is_azure false take the first branch, and with is_2014 absent the
			// whole nested block goes.
			Assert.Equal("SELECT\r\n  t.name\r\n  , t.is_system\r\nFROM sys.tables t", Format(P("is_2012", true), P("is_azure", false)));
		}

		[Fact]
		public void ElseBranchAndNestedBlocksFollowTheirConditions()
		{
			Assert.Equal("SELECT\r\n  t.name\r\n  , null AS is_system\r\n  , t.is_memory_optimized\r\n  , t.temporal_type\r\nFROM sys.tables t", Format(P("is_2012", true), P("is_azure", true), P("is_2014", true)));
			// With no parameters every condition fails: the else branch is taken and the is_2014
			// block, with the block nested inside it, is dropped.
			Assert.Equal("SELECT\r\n  t.name\r\n  , null AS is_system\r\nFROM sys.tables t", Format());
		}

		[Fact]
		public void UnclosedBlockIsAnError()
		{
			// TemplateProcessor is called directly here; an #if# block with no #endif# throws
			// FormatException.
			Assert.Throws<FormatException>(() => new TemplateProcessor().Format("#if(is_2012)#\r\nx", new Dictionary<string, object>()));
		}
	}
}
