/*
 * Adds a Schema column to the shared result row, filled by asking the inherited GetNamePart for
 * the name part keyed "schema".
 */
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.ViewModel;
using Devart.Shell.Core.Interfaces.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Devart.SytaTor.FindInvalidObjects.SqlServer.ViewModel
{
    internal class SqlServerResultViewModelItem : ResultViewModelItem
    {
        public SqlServerResultViewModelItem(InvalidObjectModel invalidObjectModel, InvalidObjectError error)
          : base(invalidObjectModel, error)
        {
        }

        /// <summary>
        /// The header text comes from the InvalidObjectsColumnSchema resource entry, and Order 4
        /// sets where this column sorts among the displayed columns.
        /// </summary>
        [ResourceDisplayName(typeof(Devart.SytaTor.FindInvalidObjectsSR), "InvalidObjectsColumnSchema")]
        [Display(Order = 4)]
        public string Schema => GetNamePart("schema");
    }
}
