// Stand-in for the Open Client runtime's exception: a code and the arguments that describe it.
using System;

namespace Progress.Open4GL.Exceptions
{
  public class Open4GLException : Exception
  {
    public Open4GLException(long code, object[] args)
      : base(args == null ? "Open4GL error " + code : "Open4GL error " + code + ": " + string.Join(" ", args))
    {
    }
  }
}
