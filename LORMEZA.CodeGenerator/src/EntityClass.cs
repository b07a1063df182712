using System.Collections.Generic;

namespace LORMEZA.CodeGenerator
{
    /// <summary>
    /// The class that the entity template renders: its name and its variables.
    /// </summary>
    public class EntityClass
    {
        private string _classname;
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        private List<Variable> _variables = new List<Variable>();
        public List<Variable> Variables
        {
            get { return _variables; }
        }

        public void AddVariable(string type, string name)
        {
            _variables.Add(new Variable(type, name));
        }
    }

    /// <summary>
    /// One field of the entity: its C# type and its column name.
    /// </summary>
    public class Variable
    {
        private string _type;
        private string _name;

        public Variable(string type, string name)
        {
            _type = type;
            _name = name;
        }

        public string Type
        {
            get { return _type; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
