using System.Data;

namespace firmaOC.StrongTypesNS
{
  /// <summary>
  /// The dsfirma dataset. The runtime creates it and its table by these names and gives the table
  /// its columns from the proxy's metadata.
  /// </summary>
  public class dsfirmaDataSet : DataSet
  {
    public class ttfirmaDataTable : DataTable
    {
    }
  }
}
