/*
 * Reads TwoStatements.sqlplan straight through XmlSerializer into the ShowPlanXML model, with no
 * profiler involved. BatchSequence is an array of batches, and each batch is an array of
 * StmtBlockType blocks. A block is enumerated for its statements. A simple statement's QueryPlan
 * holds the root RelOp, whose Item type is named by ItemElementName.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The showplan schema of 019: a hand-made two-statement plan reads into the
	/// statements, their operator tree (each operator keeps its RelOp children) and the missing
	/// index texts.
	/// </summary>
	public class ShowPlanSchemaTests
	{
		private static ShowPlanXML ReadPlan()
		{
			// The plan file is looked for under QueryProfiler next to the test assembly, so it
			// must be copied to the output folder.
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QueryProfiler", "TwoStatements.sqlplan");
			using (StreamReader reader = new StreamReader(path))
			{
				return (ShowPlanXML)new XmlSerializer(typeof(ShowPlanXML)).Deserialize(reader);
			}
		}

		[Fact]
		public void TwoStatementPlanGivesTwoStatementsAndTheOperatorTree()
		{
			ShowPlanXML plan = ReadPlan();
			// Flattens batches, then blocks, into one statement array in file order. Only the
			// first statement carries a query plan; SELECT 1 has none.
			BaseStmtInfoType[] statements = plan.BatchSequence.SelectMany(batch => batch).SelectMany(block => Enumerate(block)).ToArray();
			Assert.Equal(new[] { "SELECT * FROM dbo.T JOIN dbo.U ON T.Id = U.Id", "SELECT 1" }, statements.Select(s => s.StatementText));
			Assert.True(statements[0].HasQueryPlan);
			Assert.False(statements[1].HasQueryPlan);

			// PhysicalOp and ItemElementName both say nested loops. Item is therefore a
			// NestedLoopsType whose RelOp array holds the join's two inputs, both index scans. The
			// second input scans [IX_U] as a nonclustered index.
			RelOpType root = ((StmtSimpleType)statements[0]).QueryPlan.RelOp;
			Assert.Equal(PhysicalOpType.NestedLoops, root.PhysicalOp);
			Assert.Equal(ItemChoiceType.NestedLoops, root.ItemElementName);
			RelOpType[] children = ((NestedLoopsType)root.Item).RelOp;
			Assert.Equal(2, children.Length);
			Assert.All(children, child => Assert.IsType<IndexScanType>(child.Item));
			Assert.Equal("[IX_U]", ((IndexScanType)children[1].Item).Object[0].Index);
			Assert.Equal(IndexKindType.NonClustered, ((IndexScanType)children[1].Item).Object[0].IndexKind);
		}

		[Fact]
		public void MissingIndexGroupNamesKeyAndIncludedColumnsAndWarningsReadTheirTexts()
		{
			// Takes the first statement of the first block of the first batch, which is the join.
			QueryPlanType queryPlan = ((StmtSimpleType)ReadPlan().BatchSequence[0][0].Items[0]).QueryPlan;
			MissingIndexGroupType group = Assert.Single(queryPlan.MissingIndexes);
			Assert.Equal(42.5, group.Impact);
			// The group's ToString puts the impact first, then a CREATE script with the key
			// columns in the ON clause and the included columns in INCLUDE.
			string text = group.ToString();
			Assert.StartsWith("Missing Index (Impact 42.5): CREATE NONCLUSTERED INDEX", text);
			Assert.Contains("ON [dbo].[U] ([Id])", text);
			Assert.Contains("INCLUDE ([Name])", text);
			// The warning's text comes from the profiler's resources.
			Assert.False(queryPlan.Warnings.IsEmpty);
			Assert.Equal("No join predicate", queryPlan.Warnings.NoJoinPredicateWarning);
		}

		[Fact]
		public void PlanWithoutStatementsHasNoBatches()
		{
			ShowPlanXML plan = (ShowPlanXML)new XmlSerializer(typeof(ShowPlanXML)).Deserialize(new StringReader("<ShowPlanXML xmlns=\"http://schemas.microsoft.com/sqlserver/2004/07/showplan\" Version=\"1.564\" Build=\"16.0\" />"));
			// A root with no statements leaves BatchSequence null, not an empty array. A root of
			// another name makes the serializer throw InvalidOperationException.
			Assert.Null(plan.BatchSequence);
			Assert.Throws<InvalidOperationException>(() => new XmlSerializer(typeof(ShowPlanXML)).Deserialize(new StringReader("<x/>")));
		}

		/// <summary>
		/// Walks a block through its own enumerator so a LINQ SelectMany can use it. The using
		/// block disposes the enumerator even when the caller stops early.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<BaseStmtInfoType> Enumerate(StmtBlockType block)
		{
			using (System.Collections.Generic.IEnumerator<BaseStmtInfoType> e = block.GetEnumerator())
			{
				while (e.MoveNext())
				{
					yield return e.Current;
				}
			}
		}
	}
}
