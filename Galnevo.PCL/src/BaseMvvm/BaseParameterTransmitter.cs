using System.Collections.Generic;

namespace Galnevo.PCL.BaseMvvm
{
  /// <summary>
  /// Static, so one registry is shared by every caller; the dictionary is a plain Dictionary and is
  /// not synchronized.
  /// </summary>
  public static class BaseParameterTransmitter
  {
    private static Dictionary<string, BaseArguments> parameters = new Dictionary<string, BaseArguments>();

    /// <summary>
    /// A dictionary that is being used to hold the parameters that will be used to create a view model
    /// </summary>
    public static Dictionary<string, BaseArguments> Parameters
    {
      get { return parameters; }
      set { parameters = value; }
    }
  }
}
