// The README's example: one call of each public library class of the site assembly, made as the
// online portal (ONLINETORNENO_HELPER) and the back office (CommonUtilClass) make them.
using System;
using System.Data;
using IXBENEX.Commonclasses;
using IXBENEX.OnlineHelper;

class Example
{
    static void Main()
    {
        Console.WriteLine("Online portal, countries: " + new ONLINETORNENO_HELPER().FillCountry(100));
        Console.WriteLine("Back office, countries:");
        foreach (DataRow row in new CommonUtilClass().FillCountry(100).Rows)
            Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
    }
}
