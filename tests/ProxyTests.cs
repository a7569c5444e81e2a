using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using amoc;
using amoc.StrongTypesNS;
using firmaOC;
using firmaOC.StrongTypesNS;
using Progress.Open4GL;
using Progress.Open4GL.Exceptions;
using Xunit;

public class ProxyTests
{
  // Writes a database file of the AppServer stand-in and returns its path, the proxies' URL.
  private static string Database(params XElement[] rows)
  {
    string path = Path.GetTempFileName();
    new XElement("db", rows).Save(path);
    return path;
  }

  private static XElement Firma(long firObjId, string manr)
  {
    return new XElement("ttfirma", new XElement("firObjId", firObjId), new XElement("manr", manr),
      new XElement("firBeginnabwWJ", "2024-04-01"), new XElement("firEuroLand", "true"));
  }

  private static XElement Arbeitsmittel(string amBez, string amGruppe)
  {
    // Every row belongs to company 7. The epGrpObjId value is larger than int, so it checks that
    // type code 41 maps to long.
    return new XElement("ttarbeitsmittel", new XElement("firObjId", 7), new XElement("amBez", amBez),
      new XElement("amGruppe", amGruppe), new XElement("epGrpObjId", 5000000000L));
  }

  [Fact]
  public void firmaOC_pages_the_asked_company_in_order()
  {
    // Company 1 holds rows 0, 2 and 4. With two rows per batch, the first call takes rows 0 and 2
    // and sets restartRowId to "4". The second call takes row 4, finds no further match, and
    // returns an empty id with lastBatch true.
    firma proxy = new firma(new Connection(Database(Firma(1, "10"), Firma(2, "20"), Firma(1, "11"), Firma(2, "21"), Firma(1, "12")), "", "", ""));
    List<int> manr = new List<int>();
    int batches = 0;
    bool lastBatch = false;
    string restartRowId = "";
    dsfirmaDataSet dsfirma = null;
    while (!lastBatch)
    {
      Assert.Equal("", proxy.firmaOC(1, 2, "", out lastBatch, ref restartRowId, ref dsfirma));
      batches++;
      // manr comes back as an int because its column type comes from the metadata, not from the
      // XML text.
      manr.AddRange(dsfirma.Tables["ttfirma"].Rows.Cast<DataRow>().Select(r => (int)r["manr"]));
    }

    Assert.Equal(new[] { 10, 11, 12 }, manr);
    Assert.Equal(2, batches);
    Assert.Equal("", restartRowId);
    DataRow row = Assert.IsType<dsfirmaDataSet.ttfirmaDataTable>(dsfirma.Tables["ttfirma"]).Rows[0];
    Assert.Equal(new DateTime(2024, 4, 1), row["firBeginnabwWJ"]);
    Assert.Equal(true, row["firEuroLand"]);
    // No firKurz element exists in the database, so that column stays DBNull.
    Assert.Equal(DBNull.Value, row["firKurz"]);
  }

  [Fact]
  public void amOC_returns_the_rows_that_match_the_filter()
  {
    NFC proxy = new NFC(Database(Arbeitsmittel("A", "PKW"), Arbeitsmittel("B", "LKW"), Arbeitsmittel("C", "PKW")), "", "", "");
    string restartRowId = "";
    dsarbeitsmittelDataSet dsarbeitsmittel = null;

    // The filter uses DataTable.Select expression syntax and is applied before the company check.
    Assert.Equal("", proxy.amOC(7, 10, "amGruppe = 'PKW'", out bool lastBatch, ref restartRowId, ref dsarbeitsmittel));

    Assert.True(lastBatch);
    DataRow[] rows = dsarbeitsmittel.Tables["ttarbeitsmittel"].Select();
    Assert.Equal(new[] { "A", "C" }, rows.Select(r => (string)r["amBez"]));
    Assert.Equal(5000000000L, rows[0]["epGrpObjId"]);
  }

  [Fact]
  public void A_url_with_no_database_fails_the_constructor()
  {
    string url = Path.Combine(Path.GetTempPath(), "no-such-database.xml");

    Open4GLException e = Assert.Throws<Open4GLException>(() => new firma(new Connection(url, "", "", "")));

    Assert.Contains("firma", e.Message);
    Assert.Contains(url, e.Message);
  }

  [Fact]
  public void A_filter_that_does_not_parse_comes_back_as_the_return_value()
  {
    NFC proxy = new NFC(Database(Arbeitsmittel("A", "PKW")), "", "", "");
    // The bad filter throws inside Select before this id is parsed, so the batch is empty and the
    // id comes back empty.
    string restartRowId = "0";
    dsarbeitsmittelDataSet dsarbeitsmittel = null;

    string returnValue = proxy.amOC(7, 10, "amGruppe =", out bool lastBatch, ref restartRowId, ref dsarbeitsmittel);

    Assert.NotEqual("", returnValue);
    Assert.True(lastBatch);
    Assert.Equal("", restartRowId);
    Assert.Empty(dsarbeitsmittel.Tables["ttarbeitsmittel"].Rows);
  }

  [Fact]
  public void A_row_that_does_not_fit_its_table_is_error_38_after_the_out_values()
  {
    // Two rows per batch takes rows 0 and 1, and row 2 sets restartRowId to "2". The value "zehn"
    // cannot become an int, so that row counts as a fill error. The test expects the out values
    // and the dataset holding row 10 to be assigned even though the call throws.
    firma proxy = new firma(new Connection(Database(Firma(1, "10"), Firma(1, "zehn"), Firma(1, "12")), "", "", ""));
    bool lastBatch = true;
    string restartRowId = "";
    dsfirmaDataSet dsfirma = null;

    Open4GLException e = Assert.Throws<Open4GLException>(() => proxy.firmaOC(1, 2, "", out lastBatch, ref restartRowId, ref dsfirma));

    Assert.Contains("38", e.Message);
    Assert.Contains("zehn", e.Message);
    Assert.False(lastBatch);
    Assert.Equal("2", restartRowId);
    Assert.Equal(10, Assert.Single(dsfirma.Tables["ttfirma"].Select())["manr"]);
  }
}
