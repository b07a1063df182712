/*
 * Produces the parameters for inserting, updating and deleting an SAValues row. The row holds an
 * SAId, a ProductId and a value string of up to 150 characters.
 */
using System;
using Entity;
using Dranovio.DBHelper;
using System.Data.Common;
using System.Data;
namespace Collections
{
    public class SAValues : IDbParameter<Entity.SAValues>
    {
        #region IDbParameter<SAValues> 成员

        public System.Data.Common.DbParameter[] GetAddParameters(Entity.SAValues entity)
        {
            DbParameter[] parameters={
                                         DBContext.AddParameter("@SAId",DbType.Int32),
                                         DBContext.AddParameter("@SAValue",DbType.String,150),
										 DBContext.AddParameter("@ProductId",DbType.Int32),
                                   };
            // Indexes 0 to 2 follow the initializer order; the trailing comma there does not add a
            // fourth slot.
            parameters[0].Value = entity.SAId;
            parameters[1].Value = entity.SAValue;
            parameters[2].Value = entity.ProductId;
            return parameters;
        }

        public System.Data.Common.DbParameter[] GetUpdateParameters(Entity.SAValues entity)
        {
            // Update repeats the three add parameters in the same order and appends @Id at index
            // 3, read through IGenericsRestrict.
            DbParameter[] parameters ={
                                         DBContext.AddParameter("@SAId",DbType.Int32),
                                         DBContext.AddParameter("@SAValue",DbType.String,150),
										 DBContext.AddParameter("@ProductId",DbType.Int32),
										DBContext.AddParameter("@Id", DbType.Int32)	
                                   };
            parameters[0].Value = entity.SAId;
            parameters[1].Value = entity.SAValue;
            parameters[2].Value = entity.ProductId;
            parameters[3].Value = ((IGenericsRestrict)entity).Id;
            return parameters;
        }
        public DbParameter[] GetDeleteParameters(int Id)
        {
            DbParameter[] parameters ={
			DBContext.AddParameter("@Id", DbType.Int32)
            };
            parameters[0].Value = Id;
            return parameters;
        }
        #endregion
    }
}
