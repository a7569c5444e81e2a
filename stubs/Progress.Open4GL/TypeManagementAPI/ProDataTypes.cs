// Stand-in for the Open Client runtime's type management: the field type codes of setFieldDesc
// as .NET types.
using System;
using System.Collections.Generic;

namespace Progress.Open4GL.TypeManagementAPI
{
  internal static class ProDataTypes
  {
    private static readonly Dictionary<int, Type> types = new Dictionary<int, Type>
    {
      [1] = typeof(string),    // character
      [2] = typeof(DateTime),  // date
      [3] = typeof(bool),      // logical
      [4] = typeof(int),       // integer
      [41] = typeof(long),     // int64
    };

    internal static Type ToClrType(int typeCode)
    {
      return types[typeCode];
    }
  }
}
