/*
 * Wraps a Progress Open4GL AppObject that connects to an AppServer and runs the remote procedure
 * "Main/Firma/OpenClient/firma.p", exchanging a ProDataSet named dsfirma that holds one table,
 * ttfirma. Each constructor first compares the dynamic API version with PROXY_VER, then calls
 * initAppObject; the constructors that build their own Connection release it afterwards. The
 * static constructor describes the table's 25 fields once and attaches the table to the dataset
 * metadata, which firmaOC passes into the call's schema. firmaOC sends a filter string and batch
 * size and hands back lastBatch, an updated restartRowId and the filled dataset.
 */
using System;
using Progress.Open4GL;
using Progress.Open4GL.DynamicAPI;
using Progress.Open4GL.Proxy;
using Progress.Open4GL.Exceptions;
using Progress.Open4GL.TypeManagementAPI;
using Progress.Open4GL.ProDataSetAPI;

namespace firmaOC
{
  public class firma : Progress.Open4GL.Proxy.AppObject
  {  
      // constructors
      private const int PROXY_VER = 5;		// Proxy generation tool version
      
    /// <summary>
    /// Chains to the two-argument constructor with useWebConfigFile false, so no web config lookup
    /// takes place.
    /// </summary>
    public firma(Connection connectObj) : this(connectObj, false)
    {
    }

    public firma(Connection connectObj, bool useWebConfigFile)
    {
      try 
      {
        // A version mismatch throws WrongProxyVer before the Connection is touched or
        // initAppObject runs.
        if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
          throw new Open4GLException(WrongProxyVer, null);
        // A null or empty Url on the caller's own Connection is overwritten with "firma", so the
        // caller sees this change afterwards.
        if(connectObj.Url == null || connectObj.Url.Equals(""))
    	  connectObj.Url = "firma";
    	// Reads connection settings from the web config file under the key "firma" when requested.
    	if(useWebConfigFile == true)
          connectObj.GetWebConfigFileInfo("firma");
        initAppObject(
          "firma",
          connectObj, 
          RunTimeProperties.tracer,
          null,
          proxyGenVersion);
      }
      catch (Exception e)
      {  
        throw e;
      }
    }

    public firma(
      string urlString,
      string userId,
      string password,
      string appServerInfo)

    {
      try
      {
        if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
          throw new Open4GLException(WrongProxyVer, null);

        // This temporary Connection is built from the four arguments and is not exposed to the
        // caller.
        Connection tmpConnectObj =     new Connection(urlString, userId, password, appServerInfo);

        initAppObject(
          "firma",
          tmpConnectObj,
          RunTimeProperties.tracer,
          null,
          proxyGenVersion);    
     
        // Released only after initAppObject has returned; an exception from initAppObject skips
        // this line.
        tmpConnectObj.ReleaseConnection();
      }
      catch (Exception e)
      {  
        throw e;
      }
    }

    public firma(
      string userId,
      string password,
      string appServerInfo)
    {
      try 
      {
        if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
          throw new Open4GLException(WrongProxyVer, null);
        // Same as the four-argument constructor, except the URL is fixed to "firma".
        Connection tmpConnectObj = new Connection("firma",userId, password, appServerInfo);
        initAppObject(
          "firma",
          tmpConnectObj,
          RunTimeProperties.tracer,
          null,
          proxyGenVersion);    
       
        tmpConnectObj.ReleaseConnection();
      }
      catch (Exception e)
      {  
        throw e;
      }
    }
    
    public firma()
    {
      try 
      {
        if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
          throw new Open4GLException(WrongProxyVer, null); 
        // URL "firma" with null user, password and AppServer info.
        Connection tmpConnectObj = new Connection("firma",null, null, null);
        initAppObject(
          "firma",
          tmpConnectObj,
          RunTimeProperties.tracer,
          null,
          proxyGenVersion);    
      
        tmpConnectObj.ReleaseConnection();
      }
      catch (Exception e)
      {  
        throw e;
      }
    }
	// static information used for ProDataSets
	private static int proxyGenVersion=1;       
	/// <summary>
	/// Dataset metadata naming the strong-typed class that dsfirma parameters are cast to.
	/// </summary>
	private static DataSetMetaData firmaOC_DSMetaData1 = new DataSetMetaData(0, "dsfirma", 6, ParameterSet.INPUT_OUTPUT,"firmaOC.StrongTypesNS.dsfirmaDataSet");
	/// <summary>
	/// The field count 25 matches the 25 setFieldDesc calls in the static constructor.
	/// </summary>
	private static DataTableMetaData firmaOC_MetaData11 = new DataTableMetaData(0,"ttfirma",25, true,
		0, null, null, null,
		"firmaOC.StrongTypesNS.dsfirmaDataSet+ttfirmaDataTable");
	/// <summary>
	/// Runs once, before the first use of the class. The first argument of each call runs 1 to 25,
	/// and the sixth is always one less, 0 to 24.
	/// </summary>
	static firma()
	{

		firmaOC_MetaData11.setFieldDesc(1, "manr", 0, 4, 0, 0, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(2, "firKurz", 0, 1, 0, 1, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(3, "firSitz", 0, 1, 0, 2, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(4, "firSuchName", 0, 1, 0, 3, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(5, "firBeginnabwWJ", 0, 2, 0, 4, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(6, "firEuroLand", 0, 3, 0, 5, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(7, "firObjId", 0, 4, 0, 6, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(8, "firDokFusstext1", 0, 1, 0, 7, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(9, "firPLZ", 0, 1, 0, 8, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(10, "firStrasse", 0, 1, 0, 9, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(11, "firOrt", 0, 1, 0, 10, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(12, "ybkObjId", 0, 4, 0, 11, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(13, "ylblObjId", 0, 4, 0, 12, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(14, "firInfo", 0, 1, 0, 13, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(15, "firBstAlle", 0, 3, 0, 14, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(16, "firDokAbsender", 0, 1, 0, 15, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(17, "firDarfKarte", 0, 3, 0, 16, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(18, "firOleVorlagen", 0, 1, 0, 17, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(19, "firBstListbyGruppe", 0, 3, 0, 18, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(20, "firDomain", 0, 1, 0, 19, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(21, "firMailDomain", 0, 1, 0, 20, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(22, "yadrObjId", 0, 4, 0, 21, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(23, "ywObjId", 0, 4, 0, 22, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(24, "firDarfOrten", 0, 3, 0, 23, 0, "", "", 0,null, "");
		firmaOC_MetaData11.setFieldDesc(25, "menMObjId", 0, 4, 0, 24, 0, "", "", 0,null, "");

		// The table is attached only after all field descriptions are set, so the metadata used by
		// firmaOC is complete.
		firmaOC_DSMetaData1.addDataTable(firmaOC_MetaData11);
	}

	 /// <summary>
	 /// Sends positions 1 to 3 as inputs, positions 5 and 6 as input-output and position 4 as
	 /// output. For example, a caller passes its current restartRowId and dataset and receives both
	 /// back replaced.
	 /// </summary>
	 public string firmaOC(
            Int64 firObjId,
            Int64 rowstoBatch,
            string filterString,
            out bool lastBatch,
            ref string restartRowId,
            ref firmaOC.StrongTypesNS.dsfirmaDataSet dsfirma)    {

        // Setup the RqContext for this procedure
        RqContext rqCtx = null;
        // Fails before any parameters are built if the AppObject has no session.
        if (isSessionAvailable() == false)
          throw new Open4GLException(this.NotAvailable,null);


        // Create a parameter set with the correct number of elements
        ParameterSet parms = new ParameterSet(6);

        // Set up the input parameters

        parms.setInt64Parameter(1, firObjId, ParameterSet.INPUT);
        parms.setInt64Parameter(2, rowstoBatch, ParameterSet.INPUT);
        parms.setStringParameter(3, filterString, ParameterSet.INPUT);
        parms.setStringParameter(5, restartRowId, ParameterSet.INPUT_OUTPUT);
        parms.setDataSetParameter(6, dsfirma, ParameterSet.INPUT_OUTPUT, "firmaOC.StrongTypesNS.dsfirmaDataSet");
        // Position 4 is registered last with a placeholder false; only the returned value is read
        // back.
        parms.setBooleanParameter(4, false, ParameterSet.OUTPUT, UnknownType.None);

        MetaSchema dynSchema = new MetaSchema();
        // The 6 and ParameterSet.INPUT_OUTPUT here must match the values in firmaOC_DSMetaData1's declaration.
        dynSchema.addDataSetSchema(firmaOC_DSMetaData1,  6, ParameterSet.INPUT_OUTPUT);

        // Make the call
        rqCtx = runProcedure("Main/Firma/OpenClient/firma.p", parms, dynSchema );
        

        // Get the output parameters
        lastBatch = (System.Boolean)parms.getOutputParameter(4);

        // Overwrites the caller's restartRowId with the value the procedure returns.
        restartRowId = (System.String)parms.getOutputParameter(5);

        // Replaces the caller's dataset reference with the returned dataset instead of filling the
        // passed one.
        dsfirma = (firmaOC.StrongTypesNS.dsfirmaDataSet)parms.getOutputParameter(6);

        if (rqCtx != null)
          rqCtx.Release();
        if(parms.DataSetFillErrors > 0)
        {
          // By this point lastBatch, restartRowId and dsfirma have already been assigned, so the
          // caller holds the returned values when this exception arrives.
          throw new Open4GLException(38, new object[1] { parms.DataSetFillErrorString });
        }
  
              // The procedure's return value is cast to string and returned.
              return (string)parms.ProcedureReturnValue;

    }

  }
}
