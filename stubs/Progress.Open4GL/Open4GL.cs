// Stand-in for the Open Client runtime (Progress.Open4GL): the runtime's properties and the
// Connection, with only the members that the proxies call.
using System.Configuration;

namespace Progress.Open4GL
{
  public static class RunTimeProperties
  {
    // The dynamic API version that the proxies were generated for.
    public static readonly int DynamicApiVersion = 5;
    // The stand-in traces nothing; the proxies hand this on to initAppObject.
    public static object tracer;
  }

  public class Connection
  {
    public Connection(string url, string userId, string password, string appServerInfo)
    {
      Url = url;
    }

    // The stand-in AppServer's address: the path of its database file.
    public string Url { get; set; }

    // The AppObject keeps its own session, so the Connection holds nothing to release.
    public void ReleaseConnection()
    {
    }

    // Takes the URL from the application's config file, appSettings key = name, where it has one.
    public void GetWebConfigFileInfo(string name)
    {
      string url = ConfigurationManager.AppSettings[name];
      if (url != null)
        Url = url;
    }
  }
}
