/*
 * Supplies the parameter arrays for Entity.EntityShop insert, update and delete statements;
 * Base<Entity.EntityShop> finds it by name. Each array is declared first and its values are then
 * set by index in the same order.
 */
using System;
 
using Entity;
using Dranovio.DBHelper;
 
using System.Data.Common;
using System.Data;
namespace Collections
{
    /// <summary>
    /// The class name must match the entity's simple name, because Base&lt;T&gt; creates the
    /// builder from that name.
    /// </summary>
    class EntityShop : IDbParameter<Entity.EntityShop>
    {
        public DbParameter[] GetAddParameters(Entity.EntityShop entity)
        {
            DbParameter[] ps = new DbParameter[]
            {                                                    
                DBContext.AddParameter("@EntityName", System.Data.DbType.String,50),
                DBContext.AddParameter("@ParentId", System.Data.DbType.Int32),
                DBContext.AddParameter("@EntityPath", System.Data.DbType.String,20)             
            };
            // The indexes follow the initializer above. Adding or moving a parameter shifts every
            // later index.
            ps[0].Value = entity.EntityName;
            ps[1].Value = entity.ParentId;
            ps[2].Value = entity.EntityPath;
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.EntityShop entity)
        {
             DbParameter[] ps = new DbParameter[]            
            {
                DBContext.AddParameter("@EntityName", System.Data.DbType.String,50),
                DBContext.AddParameter("@ParentId", System.Data.DbType.Int32),
                DBContext.AddParameter("@EntityPath", System.Data.DbType.String,20),
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            // Update repeats the insert parameters and adds @Id at index 3 to pick the row.
            ps[0].Value = entity.EntityName;
            ps[1].Value = entity.ParentId;
            ps[2].Value = entity.EntityPath;
            ps[3].Value = entity.Id;
            return ps;
        }

        /// <summary>
        /// Delete needs only the row's Id.
        /// </summary>
        public DbParameter[] GetDeleteParameters(int Id)
        {
            DbParameter[] ps = new DbParameter[]
            {
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            ps[0].Value = Id;
            return ps;
        }
    }
}
