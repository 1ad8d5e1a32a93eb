/*
 * Converts a live trace session to and from the serializable form used by profiler templates.
 * Create walks the session's events, copies each event's package and name, and turns its filter
 * items, in their stored order, into XmlPredicateOperator or XmlPredicate entries, keeping each
 * predicate source as either an event column or a predicate source; actions are copied only when
 * there is at least one. ConvertToXSession runs the other way without stopping at the first
 * problem. It skips an event or action whose constructor throws ArgumentException and empties the
 * filter of an event with a failing predicate. It reports each failure in the exceptions list,
 * which stays null when nothing failed.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Diagnostics;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Filter;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents the information about SQL trace session whitin profiler template.
    /// </summary>
    [Serializable]
    public class XmlSession
    {
        /// <summary>
        /// Gets the collection of events.
        /// </summary>
        [XmlArray("events", IsNullable = false)]
        [XmlArrayItem("event")]
        public List<XmlEvent> Events { get; set; }
        /// <summary>
        /// Gets the list of actions. 
        /// </summary>
        [XmlArray("actions", IsNullable = true)]
        [XmlArrayItem("action")]
        public List<XmlAction> Actions { get; set; }

        /// <summary>
        /// Every XML object here is newly built from the session's values, so later changes to the
        /// session's objects do not reach the result. An event whose Filter is null keeps a null
        /// Predicates list, while an empty filter gives an empty list.
        /// </summary>
        internal static XmlSession Create(EventSession session)
        {
            Argument.VerifyNotNull(session, "session");
            XmlSession res = new XmlSession();
            res.Events = new List<XmlEvent>();
            foreach (SessionEvent curEvent in session.Events)
            {
                // The package is read from the event without a null check, so an event with no
                // package makes this line throw.
                XmlEvent curXmlEvent = new XmlEvent()
                {
                    Package = new XmlPackage() { Id = curEvent.Package.Id,  ModuleId = curEvent.Package.ModuleId, Name = curEvent.Package.Name },
                    Name = curEvent.Name
                };

                if (curEvent.Filter != null)
                {
                    curXmlEvent.Predicates = new List<XmlBase>();
                    // Operators and comparisons are copied interleaved, in their stored order,
                    // because ConvertToXSession replays exactly this order through AddDeclaration
                    // and AddOperator.
                    foreach (Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration predicate in curEvent.Filter)
                    {
                        PredicateBooleanOperator op = predicate as PredicateBooleanOperator;
                        if (op == null)
                        {
                            XmlPredicate curXmlPredicate = new XmlPredicate();
                            // Anything that is not an operator is treated as a ComparisonPredicateDeclaration; any
                            // other declaration type gives a null here and fails on the next line.
                            ComparisonPredicateDeclaration declaration = predicate as ComparisonPredicateDeclaration;
                            // The source's runtime type picks the XML element: an EventColumn is
                            // written as a column element and anything else as a source element,
                            // following the XmlElement attributes on XmlPredicate.Source.
                            EventColumn eventColumn = declaration.Source as EventColumn;
                            if (eventColumn == null)
                            {
                                // A source that is not an event column must be a PredicateSource, or
                                // the cast throws InvalidCastException.
                                PredicateSource systemObject = (PredicateSource)declaration.Source;
                                curXmlPredicate.Source = new XmlPredicateSource()
                                {
                                    ModuleId = systemObject.ModuleId,
                                    PackageName = systemObject.PackageName,
                                    Name = systemObject.Name,
                                    Type = new XmlType() { PackageName = systemObject.Type.Package, Name = systemObject.Type.Name }
                                };
                            }
                            else
                            {
                                // The column's ColumnType is stored as the usage attribute, and
                                // PackageId and EventName tie the column to its event.
                                curXmlPredicate.Source = new XmlEventColumn()
                                {
                                    PackageId = eventColumn.PackageId,
                                    EventName = eventColumn.EventName,
                                    Name = eventColumn.Name,
                                    UsageMethod = eventColumn.ColumnType,
                                    Type = new XmlType() { PackageName = eventColumn.Type.Package, Name = eventColumn.Type.Name }
                                };
                            }
                            PredicateComparator cmp = declaration.Comparator;
                            // A comparator without type information keeps only its name and drops
                            // ModuleId and PackageName. For example, a comparator named c in
                            // package p is written with name c alone, and its ToString later gives
                            // c instead of p.c.
                            if (cmp.Type == null)
                            {
                                curXmlPredicate.Comparator = new XmlPredicateComparator() { Name = cmp.Name };
                            }
                            else
                            {
                                curXmlPredicate.Comparator = new XmlPredicateComparator()
                                {
                                    ModuleId = cmp.ModuleId,
                                    PackageName = cmp.PackageName,
                                    Name = cmp.Name,
                                    Type = new XmlType() { PackageName = cmp.Type.Package, Name = cmp.Type.Name }
                                };
                            }
                            // Only the raw string of the predicate value is stored; its data type
                            // is not written and is rebuilt on load from the source's Type.
                            curXmlPredicate.Pattern = declaration.Value.Value;
                            curXmlEvent.Predicates.Add(curXmlPredicate);
                        }
                        else
                        {
                            // The operator's ToString text is what
                            // FilterOperatorItem.Parse must parse when loading.
                            curXmlEvent.Predicates.Add(new XmlPredicateOperator() { Name = op.ToString() });
                        }
                    }
                }
                res.Events.Add(curXmlEvent);
            }
            // With no actions the Actions list stays null rather than empty, which is why
            // ConvertToXSession checks it for null before reading it.
            if (session.Actions.Count() > 0)
            {
                res.Actions = new List<XmlAction>();
                foreach (EventAction action in session.Actions)
                {
                    res.Actions.Add(new XmlAction()
                    {
                        ModuleId = action.ModuleId,
                        PackageName = action.PackageName,
                        Name = action.Name
                    });
                }
            }
            return res;
        }

        /// <summary>
        /// Rebuilds a session from the template. On return, exceptions is null unless at least one
        /// event, predicate or action failed, and the session holds only the parts that were built.
        /// Events must not be null, because it is read without a check.
        /// </summary>
        internal EventSession ConvertToXSession(out List<ProfilerTemplateException> exceptions)
        {
            exceptions = null;
            List<SessionEvent> events = new List<SessionEvent>();
            List<EventAction> actions = new List<EventAction>();
            foreach (XmlEvent regularEvent in this.Events)
            {
                SessionEvent curEvent = null;
                try
                {
                    // Only ArgumentException from the event constructor is caught; the event is
                    // then reported under its package-qualified name and left out of the result.
                    curEvent = new SessionEvent(regularEvent);
                }
                catch (ArgumentException ex)
                {
                    if (exceptions == null)
                    {
                        exceptions = new List<ProfilerTemplateException>();
                    }
                    exceptions.Add(new ProfilerTemplateException(string.Format(SqlTraceSR.CannotCreateEvent, regularEvent), ex, regularEvent, null));
                    continue;
                }

                // Each loaded event gets a new, empty filter even when the template has no
                // predicates, so an event saved with a null filter comes back with an empty one.
                curEvent.Filter = new PredicateExpression();
                if (regularEvent.Predicates != null)
                {
                    foreach (XmlBase predicate in regularEvent.Predicates)
                    {
                        try
                        {
                            // Items are told apart by type: an XmlPredicateOperator goes to
                            // AddOperator, and anything else is cast to XmlPredicate; a failing
                            // cast is caught below as a SystemException.
                            XmlPredicateOperator op = predicate as XmlPredicateOperator;
                            if (op == null)
                            {
                                XmlPredicate curPredicate = (XmlPredicate)predicate;

                                ComparisonPredicateDeclaration pred = null;
                                // The source kind picks the source constructor, and in both
                                // branches the pattern is paired with a DataType built from that
                                // source's Type, so the value is typed by its source.
                                XmlPredicateSource sourceObj = curPredicate.Source as XmlPredicateSource;
                                if (sourceObj == null)
                                {
                                    XmlEventColumn eventColumn = curPredicate.Source as XmlEventColumn;
                                    if (eventColumn == null)
                                    {
                                        // A predicate whose source is neither kind is reported and,
                                        // as any predicate that fails, leaves the event with no
                                        // filter.
                                        if (exceptions == null)
                                        {
                                            exceptions = new List<ProfilerTemplateException>();
                                        }
                                        exceptions.Add(new ProfilerTemplateException(
                                            string.Format(SqlTraceSR.PredicateIsUndefined, predicate, regularEvent),
                                            null,
                                            regularEvent,
                                            predicate));
                                        curEvent.Filter.Clear();
                                        break;
                                    }
                                    pred = new ComparisonPredicateDeclaration(
                                        new EventColumn(eventColumn),
                                        new PredicateComparator(curPredicate.Comparator),
                                        new PredicateValue(curPredicate.Pattern, new DataType(eventColumn.Type))
                                    );
                                }
                                else
                                {
                                    pred = new ComparisonPredicateDeclaration(
                                        new PredicateSource(sourceObj),
                                        new PredicateComparator(curPredicate.Comparator),
                                        new PredicateValue(curPredicate.Pattern, new DataType(sourceObj.Type))
                                    );
                                }
                                curEvent.Filter.AddDeclaration(pred);
                            }
                            else
                            {
                                curEvent.Filter.AddOperator(FilterOperatorItem.Parse(op.Name));
                            }
                        }
                        catch (SystemException e)
                        {
                            if (exceptions == null)
                            {
                                exceptions = new List<ProfilerTemplateException>();
                            }
                            exceptions.Add(new ProfilerTemplateException(string.Format(SqlTraceSR.CannotCreatePredicate, predicate, regularEvent), e, regularEvent, predicate));
                            // One bad predicate clears every predicate already added for the
                            // event, and the later items are not added, so the event loads with
                            // no filter at all.
                            curEvent.Filter.Clear();
                            break;
                        }
                    }
                }
                events.Add(curEvent);
            }

            if (this.Actions != null)
            {
                foreach (XmlAction regularAction in this.Actions)
                {
                    try
                    {
                        // An action that fails with ArgumentException is reported and skipped
                        // while the rest are still added, so the result can hold fewer actions
                        // than the template.
                        actions.Add(new EventAction(regularAction));
                    }
                    catch (ArgumentException ex)
                    {
                        if (exceptions == null)
                        {
                            exceptions = new List<ProfilerTemplateException>();
                        }
                        exceptions.Add(new ProfilerTemplateException(string.Format(SqlTraceSR.CannotCreateAction, regularAction), ex, regularAction));
                    }
                }
            }
            // The session is returned even when failures were recorded, so callers must check
            // exceptions to know whether anything was left out.
            return new EventSession(events, actions);
        }
    }
}
