using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.FindInvalidObjects.SqlServer.Actions;
using Xunit;

namespace SytaTor.Tests.FindInvalidObjects
{
	/// <summary>
	/// The rules Find Invalid Objects rests on: the type names and codes the queries use, and the
	/// CREATE that the fix script turns into ALTER.
	/// </summary>
	public class FindInvalidObjectsRuleTests
	{
		[Fact]
		public void TableValuedFunctionStandsForBothItsCodes()
		{
			Assert.Equal(new[] { "P", "TF", "IF" }, BdSc.ObjectTypeLiterals.GetShortTypeNames(new List<string> { "Procedure", "TableValuedFunction" }));
			Assert.Equal("TableValuedFunction", BdSc.ObjectTypeLiterals.GetFullTypeName("IF"));
			// Each full name is offered once.
			Assert.Equal(new[] { "Procedure", "ScalarFunction", "TableValuedFunction", "Trigger", "View", "Synonym" }, BdSc.ObjectTypeLiterals.GetFullTypeNames().ToArray());
		}

		[Fact]
		public void UnknownTypeNameIsRefused()
		{
			Assert.ThrowsAny<System.Exception>(() => BdSc.ObjectTypeLiterals.GetShortTypeNames(new List<string> { "Table" }));
		}

		[Fact]
		public void OnlyTheFirstCreateOutsideCommentsBecomesAlter()
		{
			string source = "-- CREATE a view\r\n/* CREATE\r\n here */\r\nCREATE VIEW dbo.v AS SELECT 'CREATE' AS c";

			Assert.Equal("-- CREATE a view\r\n/* CREATE\r\n here */\r\nALTER VIEW dbo.v AS SELECT 'CREATE' AS c", SqlFixScriptGenerator.ReplaceCreateWithAlter(source));
		}
	}
}
