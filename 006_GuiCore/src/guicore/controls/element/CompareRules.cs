/*
 * Integer codes 0 to 7 naming comparison rules; AccountComparer's string Compare branches on each
 * one.
 */
namespace guicore.controls.element
{
  public class CompareRules
  {
    public const int EQUAL = 0;
    public const int NOTEQUAL = 1;
    public const int PRESENT = 2;
    public const int NOTPRESENT = 3;

    public const int MORE = 4;
    public const int MORE_EQUAL = 5;
    public const int LESS = 6;
    public const int LESS_EQUAL = 7;

    public CompareRules()
    {
      
    }
  }
}
