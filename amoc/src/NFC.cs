using System;
using Progress.Open4GL.DynamicAPI;
using Progress.Open4GL;
using Progress.Open4GL.Proxy;
using Progress.Open4GL.Exceptions;

namespace amoc
{
    /// <summary>
    /// Class representation of the NFC AppObject. 
    /// There is a constructor and an explicit
    /// method for each Business Task and/or Procedure in the AppObject.
    /// </summary>
    public class NFC : AppObject
    {
        private const int PROXY_VER = 5;
        private static int proxyGenVersion = 1;
        /// <summary>
        /// Constructor for the NFC class. 
        /// </summary>
        /// <param name="connectObj">a populated instance of Connection - with the URL, userId, password and OE Appserver partition (if applicable) assigned to the desired values</param>
        /// <returns>an instance of the NFC AppObject class</returns>
        public NFC(Connection connectObj) : this(connectObj, false)
        {
        }
        /// <summary>
        /// Constructor for the NFC class. 
        /// </summary>
        /// <param name="connectObj">a populated instance of Connection - with the URL, userId, password and OE partition (if applicable) names assigned to the desired values</param>
        /// <param name="useWebConfigFile">if true,  the values on the Connection object may be overridden by values in the Client's .aspx.config file</param>
        /// <returns>an instance of the NFC AppObject class</returns>
        public NFC(Connection connectObj, bool useWebConfigFile)
        {
            try
            {
                // The proxy only works with version 5 of the Dynamic API runtime. Any other
                // version fails here, before a connection is attempted.
                if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
                {
                    /*
                    * There is a version mismatch between this generated proxy class and the class of the imported/used 
                    * Dynamic API assemblies.  This means that the generated proxy code must be regenerated.
                    */
                    throw new Open4GLException(WrongProxyVer, null);
                }

                // An empty or missing URL falls back to the AppObject name. That is the same name
                // the other constructors pass when they build their own Connection.
                if ((connectObj.Url == null) || (connectObj.Url.Equals("")))
                    connectObj.Url = "NFC";

                // This runs after the URL default is set, so values from the config file can
                // replace that default.
                if (useWebConfigFile)
                    connectObj.GetWebConfigFileInfo("NFC");
                
                // This is the point that binds the proxy to the server session. Any exception from
                // the steps above or from this call goes back to the caller.
                base.initAppObject("NFC", connectObj, RunTimeProperties.tracer, null, proxyGenVersion);
            }
            catch (System.Exception e)
            {
                throw (e);
            }
        }
        /// <summary>
        /// Constructor for the NFC class. 
        /// </summary>
        /// <param name="urlString">A valid string for AppServer connection</param>
        /// <param name="userId">The username for the Client's session</param>
        /// <param name="password">The password for the Client's session</param>
        /// <param name="appServerInfo">(Only used for Connections to OE WebSpeed AppServers) Ignored for all other Progress AppServer connections</param>
        /// <returns>an instance of the NFC AppObject class</returns>
        public NFC(string urlString, string userId, string password, string appServerInfo)
        {
            try
            {
                if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
                {
                    /*
                    * There is a version mismatch between this generated proxy class and the class of the imported/used 
                    * Dynamic API assemblies.  This means that the generated proxy code must be regenerated.
                    */
                    throw new Open4GLException(WrongProxyVer, null);
                }
                
                Connection connectObj = new Connection(urlString, userId, password, appServerInfo);
                
                base.initAppObject("NFC", connectObj, RunTimeProperties.tracer, null, proxyGenVersion);
                // The Connection is created inside this constructor and is released once the
                // AppObject has been set up. The caller never sees or owns it.
                connectObj.ReleaseConnection();
            }
            catch (System.Exception e)
            {
                throw (e);
            }
        }
        /// <summary>
        /// Constructor for the NFC class. 
        /// </summary>
        /// <param name="userId">The username for the Client's session</param>
        /// <param name="password">The password for the Client's session</param>
        /// <param name="appServerInfo">(Only used for Connections to OE WebSpeed AppServers) Ignored for all other Progress AppServer connections</param>
        /// <returns>an instance of the NFC AppObject class</returns>
        public NFC(string userId, string password, string appServerInfo)
        {
            try
            {
                if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
                {
                    /*
                    * There is a version mismatch between this generated proxy class and the class of the imported/used 
                    * Dynamic API assemblies.  This means that the generated proxy code must be regenerated.
                    */
                    throw new Open4GLException(WrongProxyVer, null);
                }
                
                // No URL is given, so the AppObject name is used as the URL. This matches the
                // fallback in the Connection-based constructor.
                Connection connectObj = new Connection("NFC", userId, password, appServerInfo);
                
                base.initAppObject("NFC", connectObj, RunTimeProperties.tracer, null, proxyGenVersion);
                connectObj.ReleaseConnection();
            }
            catch (System.Exception e)
            {
                throw (e);
            }
        }
        /// <summary>
        /// Constructor for the NFC class. 
        /// </summary>
        /// <returns>an instance of the NFC AppObject class</returns>
        public NFC()
        {
            try
            {
                if (RunTimeProperties.DynamicApiVersion != PROXY_VER)
                {
                    /*
                    * There is a version mismatch between this generated proxy class and the class of the imported/used 
                    * Dynamic API assemblies.  This means that the generated proxy code must be regenerated.
                    */
                    throw new Open4GLException(WrongProxyVer, null);
                }
                
                // User, password and server info are all null, so the connection is made with no
                // credentials of its own.
                Connection connectObj = new Connection("NFC", null, null, null);
                
                base.initAppObject("NFC", connectObj, RunTimeProperties.tracer, null, proxyGenVersion);
                connectObj.ReleaseConnection();
            }
            catch (System.Exception e)
            {
                throw (e);
            }
        }
        #region amOC schema

        /// <summary>
        /// Schema of the dataset passed as parameter 6. The table below is added to it once, in the
        /// static constructor, so every call shares the same metadata instance.
        /// </summary>
        private static DataSetMetaData amOC_DSMetaData1 = new DataSetMetaData(0, 
            "dsarbeitsmittel", 6, ParameterSet.INPUT_OUTPUT, "amoc.StrongTypesNS.dsarbeitsmittelDataSet");

        private static DataTableMetaData amOC_MetaData11;

        static NFC()
        {
            // The table has 23 fields, and exactly 23 setFieldDesc calls follow, numbered 1 to 23.
            // The fifth argument lists the table's indexes: firObjId with amekObjId, and amObjId
            // on its own.
            amOC_MetaData11 = new DataTableMetaData(0, "ttarbeitsmittel", 23, true, 2, 
                    "0,amekObjId,firObjId:amekObjId.amObjId:amObjId", null, null, 
                    "amoc.StrongTypesNS.dsarbeitsmittelDataSet+ttarbeitsmittelDataTable");
            // In each call below, the first number is the field position, starting at 1, and the
            // sixth number is the same position starting at 0, so field 10 sits at position 9.
            // Adding, removing or reordering a field means renumbering both and changing the field
            // count of 23 above.
            amOC_MetaData11.setFieldDesc(1, "abtObjId", 0, 4, 0, 0, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(2, "firObjId", 0, 4, 0, 1, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(3, "amId", 0, 4, 0, 2, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(4, "amBez", 0, 1, 0, 3, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(5, "amGruppeBez", 0, 1, 0, 4, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(6, "amDispoKollision", 0, 3, 0, 5, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(7, "amDisponierbar", 0, 3, 0, 6, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(8, "amGruppe", 0, 1, 0, 7, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(9, "amFremdId", 0, 1, 0, 8, 0, "", "", 0, null, "");
            // amObjId is the only field with a nonzero flag, 4096. It is also the field named on
            // its own in the index list above.
            amOC_MetaData11.setFieldDesc(10, "amObjId", 0, 4, 0, 9, 4096, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(11, "gerObjId", 0, 4, 0, 10, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(12, "amekObjId", 0, 4, 0, 11, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(13, "bstObjId", 0, 4, 0, 12, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(14, "amSerienNr", 0, 1, 0, 13, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(15, "amInventarNr", 0, 1, 0, 14, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(16, "amgObjId", 0, 4, 0, 15, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(17, "amInfo", 0, 1, 0, 16, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(18, "epGrpObjId", 0, 41, 0, 17, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(19, "amMandant", 0, 1, 0, 18, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(20, "adrObjId", 0, 41, 0, 19, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(21, "amnureObjId", 0, 41, 0, 20, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(22, "amEintritt", 0, 2, 0, 21, 0, "", "", 0, null, "");
            amOC_MetaData11.setFieldDesc(23, "amAustritt", 0, 2, 0, 22, 0, "", "", 0, null, "");
            // This must run after all field descriptions are set, since the dataset schema then
            // carries this table into every amOC call.
            amOC_DSMetaData1.addDataTable(amOC_MetaData11);
        }
        #endregion
        /// <summary>
        /// Runs the amOC.p procedure on the AppServer.
        /// </summary>
        /// <param name="firObjId">Input prameter of type long</param>
        /// <param name="rowstoBatch">Input prameter of type long</param>
        /// <param name="filterString">Input prameter of type string</param>
        /// <param name="lastBatch">Output prameter of type Boolean</param>
        /// <param name="restartRowId">Input/Output prameter of type string</param>
        /// <param name="dsarbeitsmittel">Input/Output prameter of type DataSet</param>
        /// <returns>Character type of string</returns>
        public string amOC(long firObjId, long rowstoBatch, string filterString, out bool lastBatch, ref string restartRowId, ref amoc.StrongTypesNS.dsarbeitsmittelDataSet dsarbeitsmittel)
        {
            /*
            * Declare other variables needed for the procedure call.
            */
            RqContext rqCtx = null;
            ParameterSet parms;
            MetaSchema tableMetaSchema;
            
            /*
            * Make sure the Connection is still available.
            */
            // If the session has been released, the call is rejected here, before any parameters
            // are built.
            if (!this.isSessionAvailable())
            {
                /*
                * The Connection object is not available.  Maybe it has been released.
                */
                throw new Open4GLException(NotAvailable, null);
            }
            
            /*
            * Set up the ParameterSet array
            */
            parms = new ParameterSet(6);
            
            /*
            * Set up input parameters
            */
            parms.setInt64Parameter(1, firObjId, ParameterSet.INPUT);
            // rowstoBatch caps how many rows come back in one call. To page through the records,
            // call again with the restartRowId that the previous call returned.
            parms.setInt64Parameter(2, rowstoBatch, ParameterSet.INPUT);
            parms.setStringParameter(3, filterString, ParameterSet.INPUT);
            
            /*
            * Add the schema of the ProDataSets in the input list
            */
            tableMetaSchema = new MetaSchema();
            
            /*
            * Set up INPUT/OUTPUT parameters
            */
            parms.setStringParameter(5, restartRowId, ParameterSet.INPUT_OUTPUT);
            // The dataset is both sent and received. The type name string must match the one given
            // in amOC_DSMetaData1.
            parms.setDataSetParameter(6, dsarbeitsmittel, ParameterSet.INPUT_OUTPUT, "amoc.StrongTypesNS.dsarbeitsmittelDataSet");
            
            /*
            * Set up the output parameters
            */
            parms.setBooleanParameter(4, false, ParameterSet.OUTPUT, UnknownType.None);
            
            /*
            * Add the DataSetMetaSchema created at design time for each ProDataSet in the parameter list.
            */
            tableMetaSchema.addDataSetSchema(amOC_DSMetaData1, 6, ParameterSet.INPUT_OUTPUT);
            
            /*
            * Make the call to the AppObject procedure
            */
            rqCtx = this.runProcedure("Main/Arbeitsmittel/OpenClient/amOC.p", parms, tableMetaSchema);

            /*
            * Get output parameters - both declared and return value.  Also release the RqContext object used in the API call
            * because it is no longer required.
            */
            // The casts below assume the server filled these parameters with a bool, a string and
            // the strongly typed dataset. A different type raises InvalidCastException.
            lastBatch = (bool)parms.getOutputParameter(4);
            // restartRowId is replaced with the server's position. When lastBatch is false, pass
            // it back unchanged to get the next batch.
            restartRowId = (string)parms.getOutputParameter(5);
            dsarbeitsmittel = (amoc.StrongTypesNS.dsarbeitsmittelDataSet)parms.getOutputParameter(6);
            // The request context is released before the fill-error check. That way it is freed
            // even when the exception below is thrown.
            if (rqCtx != null)
                rqCtx.Release();
            // Fill errors are reported only after the out and ref values have been assigned. When
            // this throws, lastBatch, restartRowId and dsarbeitsmittel already hold the server's
            // results.
            if (parms.DataSetFillErrors > 0)
                throw new Open4GLException(38L, new object[1] {parms.DataSetFillErrorString});
            // The return value is the string that the server procedure returns.
            return (string)parms.ProcedureReturnValue;
        }
    }
    
    
}
