// Pages through one proxy and prints each batch:
// dotnet run --project example -- <firma|NFC> <database> <firObjId> <rowstoBatch> [<filterString>]
using System;
using System.Data;
using System.Linq;
using amoc;
using amoc.StrongTypesNS;
using firmaOC;
using firmaOC.StrongTypesNS;
using Progress.Open4GL;
using Progress.Open4GL.Exceptions;

// Exactly four or five arguments are used, and the first picks the proxy. Any other first word
// prints the usage line and exits with 2.
if (args.Length < 4 || (args[0] != "firma" && args[0] != "NFC"))
{
  Console.WriteLine("usage: example <firma|NFC> <database> <firObjId> <rowstoBatch> [<filterString>]");
  return 2;
}

long firObjId = long.Parse(args[2]);
long rowstoBatch = long.Parse(args[3]);
string filterString = args.Length > 4 ? args[4] : "";
bool lastBatch = false;
// Empty means start at the first row. Each call overwrites it with where the next batch begins, so
// it must go back unchanged into the next call.
string restartRowId = "";
int batch = 0;
try
{
  if (args[0] == "firma")
  {
    firma proxy = new firma(new Connection(args[1], "", "", ""));
    dsfirmaDataSet dsfirma = null;
    while (!lastBatch)
      Print(proxy.firmaOC(firObjId, rowstoBatch, filterString, out lastBatch, ref restartRowId, ref dsfirma), dsfirma);
  }
  else
  {
    // NFC takes the URL directly, while firma takes it through a Connection.
    NFC proxy = new NFC(args[1], "", "", "");
    dsarbeitsmittelDataSet dsarbeitsmittel = null;
    while (!lastBatch)
      Print(proxy.amOC(firObjId, rowstoBatch, filterString, out lastBatch, ref restartRowId, ref dsarbeitsmittel), dsarbeitsmittel);
  }
}
catch (Open4GLException e)
{
  // An Open4GLException, for example a database path that does not exist, prints its message and
  // exits with 1.
  Console.WriteLine(e.Message);
  return 1;
}
return 0;

void Print(string returnValue, DataSet dataSet)
{
  Console.WriteLine($"batch {++batch}:");
  // Only the first table is printed, and null columns are left out, so a row prints as
  // "firObjId=1, manr=10".
  foreach (DataRow row in dataSet.Tables[0].Rows)
    Console.WriteLine("  " + string.Join(", ", row.Table.Columns.Cast<DataColumn>()
      .Where(c => !row.IsNull(c)).Select(c => $"{c.ColumnName}={row[c]}")));
  // A non-empty return value carries the procedure's message, such as a filter that does not
  // parse.
  if (returnValue != "")
    Console.WriteLine("return value: " + returnValue);
}
