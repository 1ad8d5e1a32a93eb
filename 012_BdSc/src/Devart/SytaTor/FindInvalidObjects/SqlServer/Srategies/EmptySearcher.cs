/*
 * Checks calls to stored procedures and functions found in module source text by reading each
 * callee's declared parameters from sys.parameters and comparing how many there are.
 * SearchInvalidParameters walks the given module objects and uses ScriptReferenceLocator to find
 * references in each one's source. For every procedure or function reference it runs one query,
 * collects the rows as ParameterInfo, and passes them to CheckParameters. A failed check attaches
 * an error to the module, which then goes into the shared base InvalidObjects list and raises
 * OnInvalidObjectFound.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace Devart.SytaTor.FindInvalidObjects.SqlServer.Srategies
{
    /// <summary>
    /// Represents a class implementing the SameName strategy when searching for invalid module (procedures, functions, triggers, and views) objects 
    /// </summary>
    internal class EmptySearcher : SearcherBase
    {
        /// <summary>
        /// One row of the sys.parameters query, filled by column alias; CheckParameters only counts
        /// these, so the type, size and order values are read but not compared.
        /// </summary>
        private class ParameterInfo
        {
            #region Class fields
            private string name;
            private string type;
            private int length;
            private int precision;
            private int scale;
            private int order; 
            #endregion

            #region Class properties
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public string Type
            {
                get { return type; }
                set { type = value; }
            }
            public int Length
            {
                get { return length; }
                set { length = value; }
            }
            public int Precision
            {
                get { return precision; }
                set { precision = value; }
            }
            public int Scale
            {
                get { return scale; }
                set { scale = value; }
            }
            public int Order
            {
                get { return order; }
                set { order = value; }
            }
            #endregion
        }

        #region Class constructors
        /// <summary>
        /// Initializes a new instance of the EmptySearcher class.
        /// </summary>
        /// <param name="serviceProvider">An <b>IIocContainer</b> object.</param>
        /// <param name="cache">Document text cache.</param>
        public EmptySearcher(IIocContainer serviceProvider, TextCache cache) : base(serviceProvider, cache)
        {
            SearchStrategyName = FindInvalidObjectsSR.SearcherNameParameters;
        }
        #endregion

        #region Class methods
        internal override void Search(CancellationToken cancellationToken, string databaseName,
            FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidModuleObjects, IProgress<InvalidObjectProgressEventArgs> progress)
        {
        }

        /// <summary>
        /// Runs one database query per procedure or function reference, so the cost grows with the
        /// number of such calls across all module sources; cancellation is checked per module and
        /// per reference, and the enclosing method stops at once when it is set.
        /// </summary>
        private void SearchInvalidParameters(CancellationToken cancellationToken, string databaseName,
            FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidModuleObjects)
        {
            foreach (InvalidObjectModel invalidModuleObject in invalidModuleObjects)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
                // Modules that already carry errors are skipped, so this check only adds errors to
                // modules that are still clean.
                if (invalidModuleObject.Errors.Count > 0)
                {
                    continue;
                }
                var sourceText = invalidModuleObject.SourceText;
                if (string.IsNullOrEmpty(sourceText))
                {
                    continue;
                }
                // References are resolved against databaseName with "dbo" passed as the schema
                // argument.
                var objectReferences = BdSc.ScriptReferenceLocator.GetReferences(GetContainer(),
                    databaseName, "dbo", sourceText);
                foreach (IDbObjectReference objectReference in objectReferences)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                    // Only procedures and functions have parameter lists to check, so tables,
                    // views and other references are skipped.
                    var flag = objectReference.ObjectType == DbObjectType.Procedure || 
                               objectReference.ObjectType == DbObjectType.Function;
                    if (!flag)
                    {
                        continue;
                    }
                    // Single quotes are doubled because the name is placed inside a SQL string
                    // literal, e.g. dbo.O'Brien becomes dbo.O''Brien.
                    var quotedName = objectReference.Name.Replace("'", "''");
                    // An unknown name makes object_id return NULL, so no rows come back and the
                    // defined list stays empty; for a scalar function sys.parameters also holds a
                    // parameter_id 0 row for the return value, which is read like any other row.
                    var query =
                        $@"
SELECT
   'Parameter_Name' = name,
   'Type'      = type_name(user_type_id),
   'Length'    = max_length,
   'Precision' = case when type_name(system_type_id) = 'uniqueidentifier'
              then precision
              else OdbcPrec(system_type_id, max_length, precision) end,
   'Scale'     = OdbcScale(system_type_id, scale),
   'Param_Order' = parameter_id
FROM sys.parameters
WHERE object_id = object_id('{quotedName}')
";
                    List<ParameterInfo> definedParameters = new List<ParameterInfo>();
                    // The delegate fills definedParameters row by row; on cancellation it disposes
                    // the reader and leaves the delegate with only the rows read so far.
                    QueryHelper.ExecuteUncommitedReader(parameters.ConnectionSupport, query,
                        delegate(IDataReader reader)
                        {
                            while (reader.Read())
                            {
                                if (cancellationToken.IsCancellationRequested)
                                {
                                    ObjectExtensions.TryDispose(reader);
                                    return;
                                }
                                ParameterInfo parameter = new ParameterInfo
                                {
                                    Name = reader.GetString(reader.GetOrdinal("Parameter_Name")),
                                    Type = reader.GetString(reader.GetOrdinal("Type")),
                                    Length = reader.GetInt32(reader.GetOrdinal("Length")),
                                    Precision = reader.GetInt32(reader.GetOrdinal("Precision")),
                                    Scale = reader.GetInt32(reader.GetOrdinal("Scale"))
                                };
                                parameter.Order = reader.GetInt32(reader.GetOrdinal("Param_Order"));
                                ParameterInfo item = parameter;
                                definedParameters.Add(item);
                            }
                        }, databaseName);

                    var errors = new List<ParameterInfo>();
                    // On a count mismatch the error is tied to the referenced name and to its span
                    // in the module source, so the report points at the call itself.
                    if (CheckParameters(definedParameters, errors, out InvalidObjectError error))
                    {
                        error.BrokenObjectName = objectReference.Name;
                        // Assumes the reference location is a ScriptLocation; any other type gives
                        // null here and reading Span throws.
                        error.Position = (objectReference.Location as ScriptLocation).Span;
                        invalidModuleObject.Errors.Add(error);
                    }

                    // Runs inside the reference loop, once for each reference processed after the
                    // module has gained an error.
                    if (invalidModuleObject.Errors.Count > 0)
                    {
                        base.InvalidObjects.Add(invalidModuleObject);
                        base.OnInvalidObjectFound(invalidModuleObject);
                    }
                }
            }
        }

        /// <summary>
        /// Compares only the two list lengths: 3 defined against 2 passed returns true with a new
        /// error, while 2 against 2 returns false and leaves error null, even if the types differ.
        /// </summary>
        private bool CheckParameters(List<ParameterInfo> definedParameters, List<ParameterInfo> passedParameters,
            out InvalidObjectError error)
        {
            error = null;
            var flag = definedParameters.Count != passedParameters.Count;
            if (flag)
            {
                error = new InvalidObjectError
                {
                    Message = $"The count of the arguments passed to a module object is incorrect."
                };
                return true;
            }
            return false;
        } 
        #endregion
    }
}
