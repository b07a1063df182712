/*
 * Defines two serializable record classes, product and shoporder, that share a base type and only
 * hold values. Each keeps its data in private fields behind plain get/set properties and offers an
 * empty constructor plus one that fills every field. No validation, computation or shared state
 * links the two classes.
 */
namespace Entity
{
    using System;
    
    
    [Serializable()]
    public partial class product : LORMEZA.Entity.Core.EntityBase
    {
        private string _name;
        private float _price;
        private System.Boolean _is_public;
        private string _description;
        private DateTime _pda;
        
        /// <summary>
        /// Leaves every field at its default: null strings, 0 price, false is_public and
        /// DateTime.MinValue for pda.
        /// </summary>
        public product()
        {
        }

        /// <summary>
        /// Copies each argument into its field unchecked, so null strings or negative prices are
        /// kept as given.
        /// </summary>
        public product(string name, float price, System.Boolean is_public, string description, DateTime pda)
        {
            this._name = name;
            this._price = price;
            this._is_public = is_public;
            this._description = description;
            this._pda = pda;
        }
        
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        /// <summary>
        /// Float keeps about seven significant digits, so a stored price such as 0.1 reads back as
        /// the nearest single-precision value.
        /// </summary>
        public float price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }
        
        public System.Boolean is_public
        {
            get
            {
                return this._is_public;
            }
            set
            {
                this._is_public = value;
            }
        }
        
        public string description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        public DateTime pda
        {
            get
            {
                return this._pda;
            }
            set
            {
                this._pda = value;
            }
        }
    }
    
    [Serializable()]
    public partial class shoporder : LORMEZA.Entity.Core.EntityBase
    {
        private float _totalvalue;
        private DateTime _created;
        
        /// <summary>
        /// Fields stay at their defaults: totalvalue 0 and created DateTime.MinValue.
        /// </summary>
        public shoporder()
        {
        }
        
        /// <summary>
        /// totalvalue is stored exactly as passed and is not derived from any product prices in
        /// this class.
        /// </summary>
        public shoporder(float totalvalue, DateTime created)
        {
            this._totalvalue = totalvalue;
            this._created = created;
        }
        
        public float totalvalue
        {
            get
            {
                return this._totalvalue;
            }
            set
            {
                this._totalvalue = value;
            }
        }
        
        public DateTime created
        {
            get
            {
                return this._created;
            }
            set
            {
                this._created = value;
            }
        }
    }
}
