/*
 * Holds the client-side description of an event session: a generated name and fixed copies of the
 * chosen events and actions. It also holds the connection, target and address that the server-side
 * part of the class fills in. The constructor copies both sequences with ToArray, so later changes
 * to the caller's collections do not reach the session.
 */
namespace GDzv {
using Devart.SytaTor.SqlServer.Trace;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Devart.ComponentModel;
using Devart.Data.SqlServer;




internal partial class EventSession
{
	/// <summary>
	/// Used both as the start of every session name and as the placeholder file name in
	/// ResetTarget.
	/// </summary>
	private static string SessionNamePrefix = "devart";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private SqlConnection connection;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IEnumerable<SessionEvent> events;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IEnumerable<EventAction> actions;
	private string name;
	private HeaderTarget target;
	private string address;

	public EventSession(IEnumerable<SessionEvent> events, IEnumerable<EventAction> actions)
	{
		Argument.VerifyNotNull(events, "events");
		Argument.VerifyNotNull(actions, "actions");

		// Produces "devart_" followed by 32 hex digits without hyphens, giving each instance its
		// own server-side session name.
		this.Name = string.Format("{0}_{1}", SessionNamePrefix, Guid.NewGuid().ToString("N"));
		this.events = events.ToArray();
		this.actions = actions.ToArray();
	}

	public string Name
	{
		get { return this.name; }
		private set { this.name = value; }
	}

	public IEnumerable<SessionEvent> Events
	{
		get { return this.events; }
	}

	public IEnumerable<EventAction> Actions
	{
		get { return this.actions; }
	}

	internal HeaderTarget Target
	{
		get { return this.target; }
		private set { this.target = value; }
	}

	internal SqlConnection Connection
	{
		get { return this.connection; }
	}

	internal string Address
	{
		get { return this.address; }
		private set { this.address = value; }
	}
}
}
