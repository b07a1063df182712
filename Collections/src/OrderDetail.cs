/*
 * Supplies the parameter arrays for inserting, updating and deleting an order line. The parameters
 * cover order and product ids, product name, quantity, price as Currency, and four Boolean status
 * flags. Values are assigned by array position, so each index must point at the parameter declared
 * in that slot, and the add and update arrays place @Id differently.
 */
using System;
using Entity;
using Dranovio.DBHelper;
using System.Data.Common;
using System.Data;
namespace Collections
{
    public class OrderDetail : IDbParameter<Entity.OrderDetail>
    {
        #region IDbParameter<OrderDetail> 成员

        public System.Data.Common.DbParameter[] GetAddParameters(Entity.OrderDetail entity)
        {
            // The trailing comma after @Isover is allowed in a C# array initializer and adds no
            // element, so the array has nine entries, indexes 0 to 8.
            DbParameter[] parameters={
                                         DBContext.AddParameter("@OrderId",DbType.Int32),
                                         DBContext.AddParameter("@ProductId",DbType.Int32),
                                         DBContext.AddParameter("@ProductName",DbType.String,100),
                                         DBContext.AddParameter("@ProductCount",DbType.Int32),
                                         DBContext.AddParameter("@ProductPrice",DbType.Currency),
                                         DBContext.AddParameter("@Ispass",DbType.Boolean),
										 DBContext.AddParameter("@Ispay",DbType.Boolean),
										 DBContext.AddParameter("@Isconsignment",DbType.Boolean),
										 DBContext.AddParameter("@Isover",DbType.Boolean),
                                   };
            // All nine values are passed as they are, with no DBNull substitution, so a null
            // ProductName reaches the provider as a null Value.
            parameters[0].Value = entity.OrderId;
            parameters[1].Value = entity.ProductId;
            parameters[2].Value = entity.ProductName;
            parameters[3].Value = entity.ProductCount;
            parameters[4].Value = entity.ProductPrice;
            parameters[5].Value = entity.Ispass;
            parameters[6].Value = entity.Ispay;
            parameters[7].Value = entity.Isconsignment;
            parameters[8].Value = entity.Isover;
            return parameters;
        }

        public System.Data.Common.DbParameter[] GetUpdateParameters(Entity.OrderDetail entity)
        {
            // Unlike the add array, this one places @Id in slot 5, between @ProductPrice and
            // @Ispass, which shifts the four flags to indexes 6 to 9. Any new column must be added
            // to both this initializer and the assignments below.
            DbParameter[] parameters ={
                                         DBContext.AddParameter("@OrderId",DbType.Int32),
                                         DBContext.AddParameter("@ProductId",DbType.Int32),
                                         DBContext.AddParameter("@ProductName",DbType.String,100),
                                         DBContext.AddParameter("@ProductCount",DbType.Int32),
                                         DBContext.AddParameter("@ProductPrice",DbType.Currency),

										DBContext.AddParameter("@Id", DbType.Int32),
                                        DBContext.AddParameter("@Ispass",DbType.Boolean),
											 DBContext.AddParameter("@Ispay",DbType.Boolean),
										 DBContext.AddParameter("@Isconsignment",DbType.Boolean),
										 DBContext.AddParameter("@Isover",DbType.Boolean)
                                   };
            parameters[0].Value = entity.OrderId;
            parameters[1].Value = entity.ProductId;
            parameters[2].Value = entity.ProductName;
            parameters[3].Value = entity.ProductCount;
            parameters[4].Value = entity.ProductPrice;
            // Id is read through the IGenericsRestrict interface and fills slot 5, matching the
            // position of @Id in the initializer above.
            parameters[5].Value = ((IGenericsRestrict)entity).Id;
            parameters[6].Value = entity.Ispass;
            parameters[7].Value = entity.Ispay;
            parameters[8].Value = entity.Isconsignment;
            parameters[9].Value = entity.Isover;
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
