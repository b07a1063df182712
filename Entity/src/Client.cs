/*
 * Holds a client's first and last name as a serializable entity on top of EntityBase. The
 * two-argument constructor sets both backing fields directly, and the property setters assign
 * without checks, so null or empty names are kept as given.
 */
using System;
using LORMEZA.Entity.Core;

namespace Entity
{
    [Serializable()]
    public partial class Client : EntityBase 
    {
        private System.String _firstname;
        private System.String _lastname;

        public Client()
        {
		
        }
        public Client(System.String firstName, System.String lastName)
        {
			_firstname=firstName; 
			_lastname=lastName; 
		}
		#region Properties
		
		public System.String FirstName
        {
            get { return _firstname; }
            set
            {
                _firstname = value;
            }	
		} 
        
		public System.String LastName
        {
            get { return _lastname; }
            set
            {
                _lastname = value;
            }	
		} 
		
		#endregion
    }
}
