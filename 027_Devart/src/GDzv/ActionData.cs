using System;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
	/// <summary>
	/// Represents the action used within the session.
	/// </summary>
	internal class ActionData
	{
		private object source;
		private string description;
		private string name;
		private DataType columnType;
		private string eventName;
		private string column;

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionData"/> class.
		/// It is called from GetWizardPages if current selected template is profiler.
		/// </summary>
		/// <param name="event">The <see cref="SessionEvent"/> that is mapped to this instance.</param>
		/// <param name="column">The <see cref="EventColumn"/> that is mapped to this instance.</param>
		/// <param name="formatter">The formatter of the displayed names.</param>
		public ActionData(SessionEvent @event, EventColumn column, ProfilerEnvironment formatter)
		{
			Argument.VerifyNotNull(@event, "e");
			Argument.VerifyNotNull(column, "column");
			Argument.VerifyNotNull(formatter, "formatter");

			// Stores the source object so the event-specific members can tell the two kinds apart
			// by type.
			source = @event;
			// The column type comes from the column and not from the event; one event can produce
			// several entries, one for each column.
			columnType = column.Type;
			name = column.Name;

			Event = formatter.GetObjectCaption(@event.Name);
			Column = formatter.GetObjectCaption(column.Name);
			description = column.Description;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionData"/> class.
		/// It is called from GetWizardPages if current selected template is trace.
		/// </summary>
		/// <param name="action">The <see cref="EventAction"/> that is mapped to this instance.</param>
		/// <param name="formatter">The formatter of the displayed names.</param>
		public ActionData(EventAction action, ProfilerEnvironment formatter)
		{
			Argument.VerifyNotNull(action, "act");
			Argument.VerifyNotNull(formatter, "formatter");

			source = action;
			columnType = action.Type;
			name = action.Name;

			// Every entry built from an action shares this fixed event label, which groups them
			// together.
			Event = "Global Fields";
			Column = formatter.GetObjectCaption(action.Name);
			description = action.Description;
		}

		/// <summary>
		/// Returns corresponding <see cref="ColumnInfo"/> for this data.
		/// </summary>
		public static implicit operator ColumnInfo(ActionData data)
		{
			Argument.VerifyNotNull(data, "model");
			// Builds the model from the unformatted name and the formatted column text; changes
			// made to Column through its setter carry over to the model.
			return new ColumnInfo(data.name, data.Column, data.columnType);
		}

		/// <summary>
		/// Gets name of the event.
		/// </summary>
		public string Event
		{
			get { return eventName; }
			private set { eventName = value; }
		}

		/// <summary>
		/// Gets name of the <see cref="ActionData"/>.
		/// </summary>
		public string Column
		{
			get { return column; }
			set { column = value; }
		}

		/// <summary>
		/// Verifies if current data is connected with a <see cref="EventAction"/> action.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if this instance was created from a <see cref="EventAction"/>; otherwise, <see langword="false"/>.
		/// </returns>
		public bool IsGlobalField()
		{
			// True only for entries made by the action constructor.
			return source is EventAction;
		}

		/// <summary>
		/// Gets name of the column.
		/// </summary>
		public string GetName()
		{
			return name;
		}

		/// <summary>
		/// Gets description of this <see cref="ActionData"/>.
		/// </summary>
		public string GetDescription()
		{
			return description;
		}

		/// <summary>
		/// Gets type of the column contained in <see cref="ActionData"/>.
		/// </summary>
		public DataType GetColumnType()
		{
			return columnType;
		}

		/// <summary>
		/// Gets description of the event represented by <see cref="ActionData"/>.
		/// </summary>
		public string GetEventDescription()
		{
			SessionEvent sessionEvent = source as SessionEvent;
			// Entries built from actions have no event, so they return an empty string instead of
			// null.
			return sessionEvent == null ? string.Empty : sessionEvent.Description;
		}

		/// <summary>
		/// Verifies if this <see cref="ActionData"/> corresponds to the specified one.
		/// </summary>
		/// <param name="data">An <see cref="ActionData"/> to verify.</param>
		/// <returns>
		/// <see langword="true"/> if this <see cref="ActionData"/> corresponds to the passed one (i.e. represent the same <see cref="SessionEvent"/>); 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public bool MatchesData(ActionData data)
		{
			if (data == null)
				return false;

			// Entries made from actions pass null here and so never match, even when comparing two
			// such entries with each other.
			return MatchesEvent(data.source as SessionEvent);
		}

		/// <summary>
		/// Verifies if this <see cref="ActionData"/> corresponds to the specified <see cref="SessionEvent"/>.
		/// </summary>
		/// <param name="event">A <see cref="SessionEvent"/> to verify.</param>
		/// <returns>
		/// <see langword="true"/> if this <see cref="ActionData"/> corresponds to the passed <see cref="SessionEvent"/> (i.e. represent the same action); 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public bool MatchesEvent(SessionEvent @event)
		{
			if (@event == null)
				return false;

			// A reference check comes before the type test and Equals.
			if (source == @event)
				return true;

			SessionEvent sessionEvent = source as SessionEvent;
			if (sessionEvent == null)
				return false;

			return sessionEvent.Equals(@event);
		}

		/// <summary>
		/// Verifies if this <see cref="ActionData"/> corresponds to the specified <see cref="EventAction"/>.
		/// </summary>
		/// <param name="action">A <see cref="EventAction"/> to verify.</param>
		/// <returns>
		/// <see langword="true"/> if this <see cref="ActionData"/> corresponds to the passed <see cref="EventAction"/> (i.e. represent the same action); 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public bool MatchesAction(EventAction action)
		{
			if (action == null)
				return false;

			// When the source is a SessionEvent the cast below gives null and the result is false, so
			// entries built from events never match an action.
			if (source == action)
				return true;

			EventAction sessionEvent = source as EventAction;
			if (sessionEvent == null)
				return false;

			return sessionEvent.Equals(action);
		}

		/// <summary>
		/// Gets the caption of the event the column belongs to ("Global Fields" for actions).
		/// </summary>
		public string GetEvent()
		{
			return Event;
		}

		/// <summary>
		/// Whether this entry was made from an action (a global field).
		/// </summary>
		public bool IsAction()
		{
			return IsGlobalField();
		}

		/// <summary>
		/// Whether this entry is a column of the event.
		/// </summary>
		public bool BelongsTo(SessionEvent @event)
		{
			return MatchesEvent(@event);
		}

		/// <summary>
		/// Whether this entry was made from the action.
		/// </summary>
		public bool BelongsTo(EventAction action)
		{
			return MatchesAction(action);
		}

		/// <summary>
		/// Whether both entries are columns of the same event.
		/// </summary>
		public bool HasSameEvent(ActionData data)
		{
			return MatchesData(data);
		}

		/// <summary>
		/// Gets the key that tells trace columns apart: the column name, as the same column of
		/// several events is one trace column.
		/// </summary>
		public string GetKey()
		{
			return name;
		}

		/// <summary>
		/// An entry and a trace column are the same when they name the same column.
		/// </summary>
		public static bool operator ==(ActionData data, ColumnInfo column)
		{
			if (ReferenceEquals(data, null) || ReferenceEquals(column, null))
				return ReferenceEquals(data, null) && ReferenceEquals(column, null);
			return string.Equals(data.GetKey(), column.GetKey(), StringComparison.Ordinal);
		}

		public static bool operator !=(ActionData data, ColumnInfo column)
		{
			return !(data == column);
		}
	}
}
