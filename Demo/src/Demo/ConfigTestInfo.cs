/*
 * BaseInfo settings type with Name and Age, which default to "no name" and 20; the Default page
 * reads and saves it through BaseConfig.
 */
using LORMEZA.Config;
namespace Demo
{
    public class ConfigTestInfo:BaseInfo
    {

      private string _name = "no name";
      public string Name
      {
        get { return _name; }
        set { _name = value; }
      }

      private int _age = 20;
      public int Age
      {
        get { return _age; }
        set { _age = value; }
      }
    }
}
