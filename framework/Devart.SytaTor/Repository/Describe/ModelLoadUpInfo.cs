using System.Collections.Generic;

namespace Devart.SytaTor.Repository.Describe
{
	/// <summary>
	/// What to read into a model after it was listed (IObjectRepository.LoadUp): the model and
	/// the criteria of its content.
	/// </summary>
	public class ModelLoadUpInfo
	{
		private readonly List<ModelLoadUpCriteria> criterias = new List<ModelLoadUpCriteria>();

		public ModelLoadUpInfo(IDbObjectModel model)
		{
			Model = model;
		}

		public IDbObjectModel Model { get; private set; }

		public IList<ModelLoadUpCriteria> Criterias
		{
			get { return criterias; }
		}

		public void Add(ModelLoadUpCriteria criteria)
		{
			criterias.Add(criteria);
		}
	}
}
