/*
 * Contract for objects that write their predicate text into a caller-supplied StringBuilder.
 */
using GDzv;
using Devart.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;

namespace Devart.SytaTor.SqlServer.Trace.Filter
{
  public interface IPredicateDeclaration
  {
    // Methods
    void ToString(StringBuilder builder);
  }
}
