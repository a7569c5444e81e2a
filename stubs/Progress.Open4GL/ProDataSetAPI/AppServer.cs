// Stand-in for the AppServer and its database, in process. The database is an XML file that
// DataSet.ReadXml reads: one element per row, named by the temp-table, one child element per
// field. The Connection's URL is that file's path.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Progress.Open4GL.DynamicAPI;
using Progress.Open4GL.Exceptions;
using Progress.Open4GL.TypeManagementAPI;

namespace Progress.Open4GL.ProDataSetAPI
{
  internal class AppServer
  {
    private const long NoDatabase = 3;
    private const long NoProcedure = 4;
    // Both procedures are the same batch read.
    private static readonly string[] procedures =
      { "Main/Firma/OpenClient/firma.p", "Main/Arbeitsmittel/OpenClient/amOC.p" };
    private readonly DataSet database = new DataSet();

    internal static AppServer Connect(string appObject, string url)
    {
      if (!File.Exists(url))
        throw new Open4GLException(NoDatabase, new object[] { appObject, "finds no database at", url });
      AppServer server = new AppServer();
      server.database.ReadXml(url);
      return server;
    }

    // Positions: 1 firObjId, 2 rowstoBatch, 3 filterString, 4 lastBatch (out),
    // 5 restartRowId (in/out: the database position where the batch starts), 6 the dataset (in/out).
    internal void RunProcedure(string path, ParameterSet parms, MetaSchema schema)
    {
      if (!procedures.Contains(path))
        throw new Open4GLException(NoProcedure, new object[] { "no procedure", path });
      DataSetMetaData dataSetMeta = schema[6];
      DataTableMetaData tableMeta = dataSetMeta.Tables[0];
      DataTable table = database.Tables[tableMeta.Name];
      long firObjId = (long)parms[1];
      long rowstoBatch = (long)parms[2];
      string restartRowId = (string)parms[5];
      List<DataRow> batch = new List<DataRow>();
      string next = "";
      try
      {
        HashSet<DataRow> matching = new HashSet<DataRow>(table.Select((string)parms[3]));
        int start = string.IsNullOrEmpty(restartRowId) ? 0 : int.Parse(restartRowId);
        for (int i = start; i < table.Rows.Count && next == ""; i++)
        {
          DataRow row = table.Rows[i];
          if (!matching.Contains(row) || !long.TryParse(row["firObjId"] as string, out long id) || id != firObjId)
            continue;
          if (batch.Count < rowstoBatch)
            batch.Add(row);
          else
            next = i.ToString();
        }
        parms.ProcedureReturnValue = "";
      }
      catch (InvalidExpressionException e)
      {
        parms.ProcedureReturnValue = e.Message;
      }

      DataSet result = (DataSet)Activator.CreateInstance(FindType(dataSetMeta.TypeName));
      result.DataSetName = dataSetMeta.Name;
      DataTable output = (DataTable)Activator.CreateInstance(FindType(tableMeta.TypeName));
      output.TableName = tableMeta.Name;
      foreach (FieldDesc field in tableMeta.Fields.OrderBy(f => f.ColumnIndex))
        output.Columns.Add(field.Name, ProDataTypes.ToClrType(field.TypeCode));
      result.Tables.Add(output);
      List<string> fillErrors = new List<string>();
      foreach (DataRow row in batch)
      {
        DataRow copy = output.NewRow();
        try
        {
          foreach (DataColumn column in output.Columns)
            if (table.Columns.Contains(column.ColumnName))
              copy[column] = row[column.ColumnName];
          output.Rows.Add(copy);
        }
        catch (ArgumentException e)
        {
          fillErrors.Add(e.Message);
        }
      }

      parms[4] = next == "";
      parms[5] = next;
      parms[6] = result;
      parms.DataSetFillErrors = fillErrors.Count;
      parms.DataSetFillErrorString = string.Join("\n", fillErrors);
    }

    // The proxies' dataset and table types, by name, in the loaded assemblies.
    private static Type FindType(string name)
    {
      return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null);
    }
  }
}
