using System;

namespace Devart.Shell.LanguageService
{
	/// <summary>
	/// What a token of the language is, as the colouring groups them.
	/// </summary>
	[Flags]
	public enum TokenCategory
	{
		Unknown = 0,
		AddSubMulDiv = 0x1,
		KindOfString = 0x2,
		KindOfStringPrefix = 0x4,
		KindOfStringPostfix = 0x8,
		AggregateFunction = 0x10,
		RankingFunction = 0x20,
		XmlFunction = 0x40,
		ParameterByFunction = 0x80,
		XmlAxisMethod = 0x100,
		XmlMethod = 0x200,
		XmlKeyword = 0x400,
		XmlQueryImplied = 0x800,
		Function = 0x1000,
		Comment = 0x2000,
		Number = 0x4000,
		Variable = 0x8000
	}
}
