/*
 * Evaluates an arithmetic or logical expression string by passing it to DataTable.Compute, and
 * returns the result as text in a MyStruct. Any exception becomes a failed struct that carries the
 * exception text.
 */
using System;
using System.Data;

namespace BradaVan
{
    public class DynamicEquations:IDynamicEquations
    {
        public MyStruct GetEquationResult(String expressionAsStr)
        {
            try
            {
                MyStruct myStruct = new MyStruct();
                myStruct.success = true;
                DataTable dt = new DataTable();
                // With an empty filter, Compute evaluates the expression on its own, with no row
                // filtering.
                Object singleValue = dt.Compute(expressionAsStr, "");
                // Only Double, Decimal, Int32, Int64 and Boolean results are converted to text.
                // Any other result type leaves valueStr unset while success stays true.
                if (singleValue is Double)
                    myStruct.valueStr = ((Double)singleValue).ToString();
                else
                    if (singleValue is Decimal)
                        myStruct.valueStr = ((Decimal)singleValue).ToString();
                    else
                        if (singleValue is Int32)
                            myStruct.valueStr = ((Int32)singleValue).ToString();
                        else
                            if (singleValue is Int64 || singleValue is Boolean)
                                myStruct.valueStr = singleValue.ToString();
                return myStruct;
            }
            catch (Exception e)
            {
                return new MyStruct { success = false, status = e.ToString() };
            }
        }
    }
}
