/*
 * Holds one product's data in a serializable type derived from EntityBase: name, price, public
 * flag, description and a date kept under PDA. An instance is filled either by the five-argument
 * constructor or by the parameterless one followed by the property setters; neither path validates
 * or converts values.
 */
using System;
using LORMEZA.Entity.Core;

namespace Entity
{
    [Serializable()]
    public partial class Product : EntityBase 
    {
        private System.String _name;
        private System.Single _price;
        private System.Boolean _ispublic;
        private System.String _description;
        private System.DateTime _pda;
     
        public Product()
        {
		
        }
        /// <summary>
        /// Each argument is stored as given, so a null name or description or a negative price is
        /// kept unchanged.
        /// </summary>
        public Product(System.String name, System.Single price, System.Boolean ispublic, System.String description, System.DateTime pda)
        {
			_name=name; 
			_price=price; 
			_ispublic=ispublic; 
			_description=description; 
			_pda=pda; 
		}
		#region Properties
		
		public System.String Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }	
		} 
        
		/// <summary>
		/// Price is a System.Single, so a value such as 0.1 is held only as its nearest float.
		/// </summary>
		public System.Single Price
        {
            get { return _price; }
            set
            {
                _price = value;
            }	
		} 
        
		public System.Boolean IsPublic
        {
            get { return _ispublic; }
            set
            {
                _ispublic = value;
            }	
		} 
        
		public System.String Description
        {
            get { return _description; }
            set
            {
                _description = value;
            }	
		} 
        
		public System.DateTime PDA
        {
            get { return _pda; }
            set
            {
                _pda = value;
            }	
		} 
		
		#endregion
    }
}
