/*
 * Empty base class that argument types such as ReaderArguments extend.
 */
namespace Galnevo.PCL.BaseMvvm
{
  public class BaseArguments
  {
  }
}
