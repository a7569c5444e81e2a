// Stand-in for the Open Client runtime's dataset metadata: it keeps only what the AppServer
// stand-in uses, the names, type names, and each field's name, type code and column index.
using System.Collections.Generic;

namespace Progress.Open4GL.DynamicAPI
{
  public class MetaSchema
  {
    private readonly Dictionary<int, DataSetMetaData> dataSets = new Dictionary<int, DataSetMetaData>();

    // The dataset metadata of the parameter at a 1-based position.
    internal DataSetMetaData this[int position]
    {
      get { return dataSets[position]; }
    }

    public void addDataSetSchema(DataSetMetaData dataSet, int position, int mode)
    {
      dataSets[position] = dataSet;
    }
  }

  public class DataSetMetaData
  {
    public DataSetMetaData(int unused, string name, int position, int mode, string typeName)
    {
      Name = name;
      TypeName = typeName;
    }

    internal string Name { get; }
    internal string TypeName { get; }
    internal List<DataTableMetaData> Tables { get; } = new List<DataTableMetaData>();

    public void addDataTable(DataTableMetaData table)
    {
      Tables.Add(table);
    }
  }

  internal record FieldDesc(string Name, int TypeCode, int ColumnIndex);

  public class DataTableMetaData
  {
    public DataTableMetaData(int unused, string name, int fieldCount, bool unusedFlag, int indexCount,
      string indexes, string unused2, string unused3, string typeName)
    {
      Name = name;
      TypeName = typeName;
      Fields = new FieldDesc[fieldCount];
    }

    internal string Name { get; }
    internal string TypeName { get; }
    // By 1-based field position less one.
    internal FieldDesc[] Fields { get; }

    public void setFieldDesc(int position, string name, int extent, int typeCode, int unused,
      int columnIndex, int flags, string unused2, string unused3, int unused4, string unused5, string unused6)
    {
      Fields[position - 1] = new FieldDesc(name, typeCode, columnIndex);
    }
  }
}
