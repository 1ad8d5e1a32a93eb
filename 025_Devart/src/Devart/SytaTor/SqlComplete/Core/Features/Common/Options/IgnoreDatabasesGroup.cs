using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Options
{
	/// <summary>
	/// The databases that completion leaves out, part of SqlCompleteOptionGroup.
	/// </summary>
	public class IgnoreDatabasesGroup
	{
		public IgnoreDatabasesGroup(IIocContainer container)
		{
			Container = container;
		}

		protected IIocContainer Container { get; private set; }
	}
}
