/*
 * BaseInfo settings type with plain Name, Value and Age properties and no defaults; the Xml page
 * sets and saves it through BaseConfig.
 */
using System.Web;
using LORMEZA.Config;

namespace Demo
{
  public class TestInfo:BaseInfo
  {
    private string name;

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    private string value;

    public string Value
    {
      get { return value; }
      set { this.value = value; }
    }

    private int age;

    public int Age
    {
      get { return age; }
      set { age = value; }
    }
  }
}
