/*
 * Wraps one server SessionEvent as a checkable list row, pairing a caption made by the
 * ProfilerEnvironment with the raw event name, keyword and channel. Rows sort by raw name and
 * match XmlEvent or SessionEvent values on package module id, package name and event name, all
 * compared ordinally. The shared All row wraps no event.
 */
using System;

using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    sealed class EventsListItem : IComparable
    {
        bool check;
        readonly SessionEvent e;
        readonly string name;
        readonly string systemName;
        readonly string keyword;
        readonly string channel;
        /// <summary>
        /// Shared sentinel row; the private helpers detect it by reference and return empty values
        /// instead of reading its null event.
        /// </summary>
        public static EventsListItem All = new EventsListItem();
        public EventsListItem(SessionEvent e, ProfilerEnvironment formatter)
        {
            Argument.VerifyNotNull(e, "e");
            Argument.VerifyNotNull(formatter, "formatter");
            this.e = e;
            this.name = formatter.GetObjectCaption(this.e.Name);
            this.systemName = this.e.Name;
            // A null or empty keyword groups the event under the literal "General"; any other
            // keyword is captioned by the formatter.
            if (String.IsNullOrEmpty(this.e.Keyword))
                this.keyword = "General";
            else
                this.keyword = formatter.GetObjectCaption(this.e.Keyword);
            this.channel = this.e.Channel;
	}
        /// <summary>
        /// Builds All: only the two names are set, so Keyword, Channel and the wrapped event stay
        /// null.
        /// </summary>
        EventsListItem()
        {
            name = "<All>";
            systemName = "<All>";
        }
        public bool Checked
        {
            get { return check; }
            set { check = value; }
        }
        public string Name
        {
            get { return name; }
        }
        public string SystemName
        {
            get { return systemName; }
        }
        public string Keyword
        {
            get { return keyword; }
        }
        public string Channel
        {
            get { return channel; }
        }


        /// <summary>
        /// A null item gives null, and All also gives null since it wraps nothing.
        /// </summary>
        public static explicit operator SessionEvent(EventsListItem item)
        {
            return item == null ? null : item.e;
        }
        /// <summary>
        /// Ordinal order makes case matter: "Zeta" sorts before "alpha" because uppercase code
        /// points are lower. A null or non-row argument throws InvalidOperationException.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as EventsListItem;
            if (other == null)
                throw new InvalidOperationException();
            return String.Compare(systemName, other.systemName, StringComparison.Ordinal);
        }
        /// <summary>
        /// Keys are checked in turn, and the module id only when the wrapped event has one, so an
        /// event without it matches any module id.
        /// </summary>
        public bool CheckEvent(XmlEvent evt)
        {
            if (e.HasModuleId && !String.Equals(evt.Package.ModuleId,GetModuleId(),StringComparison.Ordinal))
                return false;
            if (!String.Equals(evt.Package.Name, GetPackageName(), StringComparison.Ordinal))
                return false;
            return String.Equals(evt.Name, this.systemName, StringComparison.Ordinal);
        }

        public bool IsSameEvent(SessionEvent evt)
        {
            if (e.HasModuleId && !String.Equals(evt.Package.ModuleId, GetModuleId(), StringComparison.Ordinal))
                return false;
            if (!String.Equals(evt.Package.Name, GetPackageName(), StringComparison.Ordinal))
                return false;
            return String.Equals(evt.Name, this.systemName, StringComparison.Ordinal);
        }
        public bool IsSameEvent(EventsListItem evt)
        {
            return IsSameEvent((SessionEvent)evt);
        }

        public override string ToString()
        {
            return name;
        }
        /// <summary>
        /// Gets the description of the event.
        /// </summary>
        public string Description => this.GetDescription();

        internal string GetDescription()
        {
            if (this == All) return String.Empty;
            return e.Description;
        }

        private string GetPackageName()
        {
            if (this == All) return String.Empty;
            return e.Package.Name;
        }
        private string GetModuleId()
        {
            if (this == All) return null;
            return e.Package.ModuleId;
        }
    }
}
