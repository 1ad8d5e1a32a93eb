/*
 * Holds the fields of one parsed trace event for display. Event data fields carry a display name,
 * value and description; global action fields carry a display name and value. Each field is keyed
 * by a prefixed string. TraceDataSource.CreateEventFields fills the set and may name one key as
 * the text field, which GetRow then looks up in both lists.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System;
    using System.Collections.Generic;

    internal class EventFieldSet : IDisposable
    {
        /// <summary>
        /// Keys are sorted by the default string comparer, so key lists come back in sorted order,
        /// not insertion order.
        /// </summary>
        private SortedList<string, Tuple<string, object>> globalFields;

        /// <summary>
        /// Item1 is the display name, Item2 the raw value, and Item3 the description from the event
        /// definition, which may be null.
        /// </summary>
        private SortedList<string, Tuple<string, object, string>> eventFields;

        private string eventName;

        /// <summary>
        /// Key of the field holding the statement text. It may point into either list.
        /// </summary>
        private string textFieldKey;
                        
        public EventFieldSet(string eventName)
        {
            SetEventName(eventName);
            globalFields = new SortedList<string, Tuple<string, object>>();
            eventFields = new SortedList<string, Tuple<string, object, string>>();
        }

        public string GetEventName()
        {
            return eventName;
        }

        private void SetEventName(string value)
        {
            eventName = value;
        }

        public string GetTextFieldKey()
        {
            return textFieldKey;
        }

        public void SetTextFieldKey(string value)
        {
            textFieldKey = value;
        }

        public IList<string> GetGlobalFieldKeys()
        {
            return globalFields.Keys;
        }

        public IList<string> GetEventFieldKeys()
        {
            return eventFields.Keys;
        }

        public void AddGlobalField(string key, string displayName, object value)
        {
            // SortedList.Add throws on a duplicate or null key, so each name can be added only
            // once per set.
            globalFields.Add(key, new Tuple<string, object>(displayName, value));
        }

        public void AddEventField(string key, string displayName, object value, string description)
        {
            eventFields.Add(key, new Tuple<string, object, string>(displayName, value, description));
        }

        public object GetGlobalFieldValue(string key)
        {
            // A missing key gives null here. The display-name getters use the indexer instead,
            // which throws KeyNotFoundException.
            if (globalFields.TryGetValue(key, out var tuple))
            {
                return tuple.Item2;
            }
            return null;
        }

        public object GetEventFieldValue(string key)
        {
            if (eventFields.TryGetValue(key, out var tuple))
            {
                return tuple.Item2;
            }
            return null;
        }

        public string GetEventFieldDescription(string key)
        {
            if (eventFields.TryGetValue(key, out var tuple))
            {
                return tuple.Item3;
            }
            return null;
        }

        public string GetGlobalFieldDisplayName(string key)
        {
            return globalFields[key].Item1;
        }

        public string GetEventFieldDisplayName(string key)
        {
            return eventFields[key].Item1;
        }

        public void Dispose()
        {
            // Clears both lists and drops them. A second call does nothing, but any other member
            // used afterwards throws.
            if (eventFields != null)
            {
                eventFields.Clear();
                eventFields = null;
            }
            if (globalFields != null)
            {
                globalFields.Clear();
                globalFields = null;
            }
        }
    }
}
