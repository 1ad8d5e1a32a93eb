/*
 * Wraps a profiler template for display, copying its name, group and description once at
 * construction. The original template is kept for server version and content queries. The implicit
 * conversion hands back the wrapped template, turning a null wrapper into null. The Is... methods
 * report whether the template's session has events, actions or event predicates, and whether the
 * template has columns.
 */
using GDzv;
using System.Linq;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel
{
	internal class MobileProfilerTemplate
	{
		private ProfilerTemplate template;

		private string groupName;

		public MobileProfilerTemplate(ProfilerTemplate template)
		{
			Argument.VerifyNotNull(template, "template");
			this.template = template;
			this.Name = template.Name;
			this.SetGroupName(template.GroupName);
			this.Description = template.Description;
		}

		public static implicit operator ProfilerTemplate(MobileProfilerTemplate instance)
		{
			if (instance == null)
			{
				return null;
			}
			return instance.template;
		}

		public string Name { get; private set; }

		public string GetGroupName()
		{
			return this.groupName;
		}

		private void SetGroupName(string value)
		{
			this.groupName = value;
		}

		public string Description { get; private set; }

		public int GetServerVersion()
		{
			return this.template.ServerVersion;
		}

		public override string ToString()
		{
			return this.Name;
		}

		internal bool IsEvents()
		{
			return this.template.Session.Events.Count > 0;
		}

		internal bool IsActions()
		{
			return this.template.Session.Actions.Count > 0;
		}

		internal bool IsEventPredicates()
		{
			// True only if at least one event has a non-null, non-empty predicate list; an empty
			// event list gives false.
			return Enumerable.Any<XmlEvent>(this.template.Session.Events, (XmlEvent e) => {
				return e.Predicates != null && e.Predicates.Count > 0;
			});
		}

		internal bool IsColumns()
		{
			return this.template.Columns.Count > 0;
		}
	}
}
