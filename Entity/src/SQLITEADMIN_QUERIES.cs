/*
 * Pairs a name with an SQL text in a serializable type derived from EntityBase, filled either by
 * the two-argument constructor or through the NAME and SQL properties.
 */
using System;
using LORMEZA.Entity.Core;

namespace Entity
{
    [Serializable()]
    public partial class SQLITEADMIN_QUERIES: EntityBase 
    {
        private System.String _name;
        private System.String _sql;
     
        public SQLITEADMIN_QUERIES()
        {
		
        }
        public SQLITEADMIN_QUERIES(System.String name, System.String sql)
        {
			_name=name; 
			_sql=sql; 
		}
		#region Properties
		
		public System.String NAME
        {
            get { return _name; }
            set
            {
                _name = value;
            }	
		} 
        
		/// <summary>
		/// The SQL string is stored verbatim; nothing here parses, checks or runs it.
		/// </summary>
		public System.String SQL
        {
            get { return _sql; }
            set
            {
                _sql = value;
            }	
		} 
		
		#endregion
    }
}
