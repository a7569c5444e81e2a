// Stand-in for the Open Client runtime's AppObject, the base class of the proxies: it connects
// to the in-process AppServer stand-in and runs its procedures.
using Progress.Open4GL.DynamicAPI;
using Progress.Open4GL.ProDataSetAPI;

namespace Progress.Open4GL.Proxy
{
  public class AppObject
  {
    protected readonly long WrongProxyVer = 1;
    protected readonly long NotAvailable = 2;
    private AppServer session;

    protected void initAppObject(string name, Connection connection, object tracer, object unused, int proxyGenVersion)
    {
      session = AppServer.Connect(name, connection.Url);
    }

    protected bool isSessionAvailable()
    {
      return session != null;
    }

    protected RqContext runProcedure(string path, ParameterSet parms, MetaSchema schema)
    {
      session.RunProcedure(path, parms, schema);
      return new RqContext();
    }
  }
}
