using Devart.Shell;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that synchronizes the objects of a comparison; its pages edit Options and call
	/// ChangeSequence when what they edit changes the synchronization script.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public abstract class DatabaseSynchronizationWizard<TComparisonObject> : SytaTorWizard
		where TComparisonObject : class, IComparisonObject
	{
		protected DatabaseSynchronizationWizard(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// The synchronization options.
		/// </summary>
		public IOptionGroup Options { get; set; }

		/// <summary>
		/// True when the pages changed something since the synchronization sequence was built.
		/// </summary>
		protected bool IsSequenceChanged { get; set; }

		/// <summary>
		/// Marks the synchronization sequence to be built again before it is used.
		/// </summary>
		public override void ChangeSequence()
		{
			IsSequenceChanged = true;
			base.ChangeSequence();
		}
	}
}
