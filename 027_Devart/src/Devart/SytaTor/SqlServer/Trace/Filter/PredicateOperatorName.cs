/*
 * Lists five operator names, including the negated forms AndNot and OrNot.
 */
using GDzv;
using Devart.Shell;

namespace Devart.SytaTor.SqlServer.Trace.Filter
{
  internal enum PredicateOperatorName
  {
    Not, And, AndNot, Or, OrNot
  }
}
