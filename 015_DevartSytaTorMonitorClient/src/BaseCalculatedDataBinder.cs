/*
 * Adds a two-operand arithmetic step to metric data binders. A subclass sets Operation and
 * Precision, then passes two values to Calculate, which applies the operation through dynamic
 * dispatch on the values' runtime types.
 */
namespace Devart.SytaTor.Monitor.Client
{
   public abstract class BaseCalculatedDataBinder : MetricDataBinder
   {
      private CalculateMetricOperation operation;
      private int precision;

      public CalculateMetricOperation Operation
      {
         get { return operation; }
         set { operation = value; }
      }

      public int Precision
      {
         get { return precision; }
         set { precision = value; }
      }

      protected System.IConvertible Calculate(object lho, object rho)
      {
         switch (Operation) 
         {
            case (CalculateMetricOperation.Addition):
               return (dynamic)lho + (dynamic)rho;
            case CalculateMetricOperation.Division:
               // Division is always done in double. A zero divisor yields 0 rather than an
               // exception or infinity, so 7 and 2 give 3.5, while 7 and 0 give 0.
               double quotient = (dynamic)rho != 0 ? (dynamic)lho / (double)(dynamic)rho : 0d;
               // Only quotients are rounded. With Precision 2, 10 and 3 give 3.33; a Precision of
               // 0 or less leaves the value unrounded.
               return Precision > 0 ? System.Math.Round(quotient, Precision) : quotient;
            case CalculateMetricOperation.Multiplication:
               return (dynamic)lho * (dynamic)rho;
            case CalculateMetricOperation.Subtraction:
               return (dynamic)lho - (dynamic)rho;
            default:
               // Any operation value outside the four handled cases throws.
               throw new System.NotSupportedException();
         }
      }
   }
}
