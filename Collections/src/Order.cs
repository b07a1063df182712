/*
 * Builds the parameter arrays Base<Entity.Order> passes to its insert, update and delete
 * statements; it is found by reflection from the simple name Order. Insert declares ten fields,
 * update adds @Id as an eleventh, and delete uses @Id alone. Every value is copied straight from
 * the entity with no null check. The declared string sizes are 50 for OrderNumber, OrderType and
 * ClientName, 100 for ClientAddress and 15 for ClientPhone.
 */
using System;
 
using Entity;
using Dranovio.DBHelper;
 
using System.Data.Common;
using System.Data;
namespace Collections
{
    /// <summary>
    /// Public, unlike EntityShop and Favorite. The reflection lookup in Base&lt;T&gt; works either
    /// way because it searches the executing assembly.
    /// </summary>
    public class Order : IDbParameter<Entity.Order>
    {
        public DbParameter[] GetAddParameters(Entity.Order entity)
        {
            DbParameter[] ps = new DbParameter[]
            {                                                    
                DBContext.AddParameter("@OrderNumber", System.Data.DbType.String,50),
                DBContext.AddParameter("@ClientId", System.Data.DbType.Int32),
                DBContext.AddParameter("@OrderTime", System.Data.DbType.DateTime),
                DBContext.AddParameter("@OrderType", System.Data.DbType.String,50),
                DBContext.AddParameter("@OrderArea", System.Data.DbType.Int32),
                DBContext.AddParameter("@OrderState", System.Data.DbType.Boolean),
                DBContext.AddParameter("@ClientAddress", System.Data.DbType.String,100),
                DBContext.AddParameter("@ClientName", System.Data.DbType.String,50),
                DBContext.AddParameter("@ClientPhone", System.Data.DbType.String,15),
                DBContext.AddParameter("@TotalPrices", System.Data.DbType.Currency)                                                 
            };
            // Each index refers to a slot in the initializer above: 0 is OrderNumber and 9 is
            // TotalPrices. Inserting a parameter in the middle shifts every later assignment.
            ps[0].Value = entity.OrderNumber;
            ps[1].Value = entity.ClientId;
            ps[2].Value = entity.OrderTime;
            ps[3].Value = entity.OrderType;
            ps[4].Value = entity.OrderArea;
            // OrderState is passed as a Boolean parameter.
            ps[5].Value = entity.OrderState;
            ps[6].Value = entity.ClientAddress;
            ps[7].Value = entity.ClientName;
            ps[8].Value = entity.ClientPhone;
            // TotalPrices uses DbType.Currency.
            ps[9].Value = entity.TotalPrices;                                           
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.Order entity)
        {
            // Same ten parameters in the same order as the insert, with @Id appended.
            DbParameter[] ps = new DbParameter[]            
            {
                DBContext.AddParameter("@OrderNumber", System.Data.DbType.String,50),
                DBContext.AddParameter("@ClientId", System.Data.DbType.Int32),
                DBContext.AddParameter("@OrderTime", System.Data.DbType.DateTime),
                DBContext.AddParameter("@OrderType", System.Data.DbType.String,50),
                DBContext.AddParameter("@OrderArea", System.Data.DbType.Int32),
                DBContext.AddParameter("@OrderState", System.Data.DbType.Boolean),
                DBContext.AddParameter("@ClientAddress", System.Data.DbType.String,100),
                DBContext.AddParameter("@ClientName", System.Data.DbType.String,50),
                DBContext.AddParameter("@ClientPhone", System.Data.DbType.String,15),
                DBContext.AddParameter("@TotalPrices", System.Data.DbType.Currency),
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            ps[0].Value = entity.OrderNumber;
            ps[1].Value = entity.ClientId;
            ps[2].Value = entity.OrderTime;
            ps[3].Value = entity.OrderType;
            ps[4].Value = entity.OrderArea;
            ps[5].Value = entity.OrderState;
            ps[6].Value = entity.ClientAddress;
            ps[7].Value = entity.ClientName;
            ps[8].Value = entity.ClientPhone;
            ps[9].Value = entity.TotalPrices;
            // @Id at index 10 is the eleventh slot, the last one in the array.
            ps[10].Value = entity.Id;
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
