using System.Data;

namespace amoc.StrongTypesNS
{
    /// <summary>
    /// The dsarbeitsmittel dataset. The runtime creates it and its table by these names and gives
    /// the table its columns from the proxy's metadata.
    /// </summary>
    public class dsarbeitsmittelDataSet : DataSet
    {
        public class ttarbeitsmittelDataTable : DataTable
        {
        }
    }
}
