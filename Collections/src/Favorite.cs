/*
 * Builds the parameter arrays for Entity.Favorite insert, update and delete statements.
 * Base<Entity.Favorite> creates it by its simple name and calls it each time it writes through.
 */
using System;
 
using Entity;
using Dranovio.DBHelper;
 
using System.Data.Common;
using System.Data;
namespace Collections
{
    /// <summary>
    /// Both fields are integers, so no null check is needed before assigning values.
    /// </summary>
    class Favorite : IDbParameter<Entity.Favorite>
    {
        public DbParameter[] GetAddParameters(Entity.Favorite entity)
        {
            DbParameter[] ps = new DbParameter[]
            {                                                    
                DBContext.AddParameter("@UserId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ProductId", System.Data.DbType.Int32)             
            };
            ps[0].Value = entity.UserId;
            ps[1].Value = entity.ProductId;
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.Favorite entity)
        {
             DbParameter[] ps = new DbParameter[]            
            {
                DBContext.AddParameter("@UserId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ProductId", System.Data.DbType.Int32),
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            ps[0].Value = entity.UserId;
            ps[1].Value = entity.ProductId;
            // @Id is last, after the two fields the update statement sets.
            ps[2].Value = entity.Id;
            return ps;
        }

        /// <summary>
        /// Delete binds only the Id.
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
