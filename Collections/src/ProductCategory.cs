/*
 * Builds the parameter arrays for saving and deleting a product category. A category has a name of
 * up to 20 characters, a path of up to 500, a parent id and a sort order. Id is appended for
 * update and used alone for delete.
 */
using System;
using Entity;
using Dranovio.DBHelper;
using System.Data.Common;
using System.Data;
namespace Collections
{
    public class ProductCategory : IDbParameter<Entity.ProductCategory>
    {
        #region IDbParameter<ProductCategory> 成员

        public System.Data.Common.DbParameter[] GetAddParameters(Entity.ProductCategory entity)
        {
            DbParameter[] parameters={
                                         DBContext.AddParameter("@CategoryName",DbType.String,20),
                                         DBContext.AddParameter("@CategoryPath",DbType.String,500),
										DBContext.AddParameter("@ParentId",DbType.Int32),
										 DBContext.AddParameter("@Sort",DbType.Int32),
                                   };
            // Values go in by position, matching the four slots declared above; none is converted
            // to DBNull, so a null name or path is passed through as null.
            parameters[0].Value = entity.CategoryName;
            parameters[1].Value = entity.CategoryPath;
            parameters[2].Value = entity.ParentId;
            parameters[3].Value = entity.Sort;
            return parameters;
        }

        public System.Data.Common.DbParameter[] GetUpdateParameters(Entity.ProductCategory entity)
        {
            // Uses the same four parameters in the same order, with @Id added last at index 4 and
            // read through IGenericsRestrict.
            DbParameter[] parameters ={
                                         DBContext.AddParameter("@CategoryName",DbType.String,20),
                                         DBContext.AddParameter("@CategoryPath",DbType.String,500),
										 DBContext.AddParameter("@ParentId",DbType.Int32),
										 DBContext.AddParameter("@Sort",DbType.Int32),
										DBContext.AddParameter("@Id", DbType.Int32)	
                                   };
            parameters[0].Value = entity.CategoryName;
            parameters[1].Value = entity.CategoryPath;
            parameters[2].Value = entity.ParentId;
            parameters[3].Value = entity.Sort;
            parameters[4].Value = ((IGenericsRestrict)entity).Id;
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
