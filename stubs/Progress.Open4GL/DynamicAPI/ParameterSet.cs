// Stand-in for the Open Client runtime's dynamic API: the parameters of one procedure call,
// by 1-based position, and what the call gives back.
using System.Data;

namespace Progress.Open4GL.DynamicAPI
{
  public enum UnknownType
  {
    None
  }

  public class ParameterSet
  {
    public const int INPUT = 1;
    public const int OUTPUT = 2;
    public const int INPUT_OUTPUT = 4;
    private readonly object[] values;

    public ParameterSet(int count)
    {
      values = new object[count];
    }

    public int DataSetFillErrors { get; internal set; }
    public string DataSetFillErrorString { get; internal set; }
    public object ProcedureReturnValue { get; internal set; }

    // The value at a 1-based position, as the AppServer stand-in reads and sets it.
    internal object this[int position]
    {
      get { return values[position - 1]; }
      set { values[position - 1] = value; }
    }

    public void setInt64Parameter(int position, long value, int mode)
    {
      this[position] = value;
    }

    public void setStringParameter(int position, string value, int mode)
    {
      this[position] = value;
    }

    public void setBooleanParameter(int position, bool value, int mode, UnknownType unknown)
    {
      this[position] = value;
    }

    public void setDataSetParameter(int position, DataSet value, int mode, string typeName)
    {
      this[position] = value;
    }

    public object getOutputParameter(int position)
    {
      return this[position];
    }
  }

  // The request context of a call; in process, a call holds nothing once it has returned.
  public class RqContext
  {
    public void Release()
    {
    }
  }
}
