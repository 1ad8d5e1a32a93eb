using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Documenter.SectionToInclude;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The view model of a node of the documentation tree: it shows the node's model (its
	/// properties and members) with the members the view model adds (e.g. the sections to
	/// include), so that the preview renders it as a model. A section choice made through it is
	/// recorded in the document's included sections.
	/// </summary>
	public class ObjectViewModel : IDocModel, IIncludable, INotifyPropertyChanged
	{
		private readonly IDocModel model;
		private readonly IIncludedSection includedSection;
		private readonly IEventAggregator eventAggregator;
		private readonly List<IProperty> addedMembers = new List<IProperty>();

		public ObjectViewModel(IDocModel model, IIncludedSection includedSection, IEventAggregator eventAggregator)
		{
			this.model = Devart.ComponentModel.Argument.VerifyNotNull(model, "model");
			this.includedSection = includedSection;
			this.eventAggregator = eventAggregator;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The documentation model shown.
		/// </summary>
		public IDocModel Model
		{
			get { return model; }
		}

		/// <summary>
		/// The document's choice of sections to include.
		/// </summary>
		public IIncludedSection IncludedSection
		{
			get { return includedSection; }
		}

		public IEventAggregator Events
		{
			get { return eventAggregator; }
		}

		public string ObjectType
		{
			get { return model.ObjectType; }
		}

		public string Name
		{
			get { return model.Name; }
		}

		public string DisplayName
		{
			get { return model.DisplayName; }
		}

		public string Id
		{
			get { return model.Id; }
		}

		public IDocModel Owner
		{
			get { return model.Owner; }
		}

		/// <summary>
		/// Whether the model is documented (a model that cannot be left out always is).
		/// </summary>
		public bool Included
		{
			get
			{
				var includable = model as IIncludable;
				return includable == null || includable.Included;
			}
			set
			{
				var includable = model as IIncludable;
				if (includable == null || includable.Included == value)
					return;
				includable.Included = value;
				OnPropertyChanged("Included");
			}
		}

		public PropertyCollection Properties
		{
			get { return model.Properties; }
		}

		/// <summary>
		/// The model's members followed by those the view model added.
		/// </summary>
		public IEnumerable<IProperty> Members
		{
			get { return model.Members.Where(m => !addedMembers.Any(a => a.Name == m.Name)).Concat(addedMembers); }
		}

		/// <summary>
		/// Adds a member shown with the model's, replacing an added one of the same name.
		/// </summary>
		public void AddMember(IProperty member)
		{
			addedMembers.RemoveAll(m => m.Name == member.Name);
			addedMembers.Add(member);
		}

		public IProperty GetMember(string name)
		{
			return addedMembers.FirstOrDefault(m => m.Name == name) ?? model.GetMember(name);
		}

		public IProperty GetProperty(string name)
		{
			return model.GetProperty(name);
		}

		public T GetPropertyValue<T>(string name)
		{
			return model.GetPropertyValue<T>(name);
		}

		public T GetMemberValue<T>(string name)
		{
			IProperty member = GetMember(name);
			return member != null && member.Value is T ? (T)member.Value : default(T);
		}

		/// <summary>
		/// Binds the preview's toggles to what they include: the property table ("Properties"),
		/// each property of it, each member that may be left out and the rows of a member shown
		/// as a property table.
		/// </summary>
		public virtual void BindModel(DataBinding binding)
		{
			binding.Bind("Properties", Properties);
			foreach (IProperty property in Properties)
			{
				binding.Bind(property.Name, property as IIncludable);
			}
			foreach (IProperty member in Members)
			{
				binding.Bind(member.Name, member as IIncludable);
				var rows = member.Value as IEnumerable<IProperty>;
				if (rows != null && member.PresentationType == PresentationType.PropertyTable)
				{
					foreach (IProperty row in rows)
						binding.Bind(row.Name, row as IIncludable);
				}
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// A change of a section to include: its choice is recorded in the document's included
		/// sections and reported as a change of this view model.
		/// </summary>
		protected void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var item = sender as SectionItem;
			if (item != null && includedSection != null)
				includedSection.SetIncluded(item.Name, item.Included);
			OnPropertyChanged(e.PropertyName);
		}

		public override string ToString()
		{
			return DisplayName ?? string.Empty;
		}
	}
}
