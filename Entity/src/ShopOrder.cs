/*
 * Holds an order's total value and creation time in a serializable type derived from EntityBase,
 * filled by the two-argument constructor or by the property setters.
 */
using System;
using LORMEZA.Entity.Core;

namespace Entity
{
    [Serializable()]
    public partial class ShopOrder : EntityBase 
    {
        private System.Single _totalvalue;
        private System.DateTime _created;
     
        public ShopOrder()
        {
		
        }
        public ShopOrder(System.Single totalvalue, System.DateTime created)
        {
			_totalvalue=totalvalue; 
			_created=created; 
		}
		#region Properties
		
		/// <summary>
		/// TotalValue is a single-precision float that nothing here recomputes; callers set it.
		/// </summary>
		public System.Single TotalValue
        {
            get { return _totalvalue; }
            set
            {
                _totalvalue = value;
            }	
		} 
        
		/// <summary>
		/// The parameterless constructor leaves Created at its default, DateTime.MinValue, until it
		/// is set.
		/// </summary>
		public System.DateTime Created
        {
            get { return _created; }
            set
            {
                _created = value;
            }	
		} 
		
		#endregion
    }
}
