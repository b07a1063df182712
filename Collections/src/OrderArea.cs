/*
 * Supplies add, update and delete parameters for an OrderArea row that holds an area name of size
 * 100 and a price sent as DbType.Currency; update puts @Id third, and delete passes @Id alone.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class OrderArea : IDbParameter<Entity.OrderArea>
	{
		public DbParameter[] GetAddParameters(Entity.OrderArea entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@AreaName",DbType.String,100),
				DBContext.AddParameter("@AreaPrice",DbType.Currency)
			};

			parms[0].Value = entity.AreaName;

			// Index 1 was declared with DbType.Currency, so the price is sent as a currency value
			// rather than as a plain number.
			parms[1].Value = entity.AreaPrice;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.OrderArea entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@AreaName",DbType.String,100),
				DBContext.AddParameter("@AreaPrice",DbType.Currency),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.AreaName;

			parms[1].Value = entity.AreaPrice;

			parms[2].Value = ((IGenericsRestrict)entity).Id;

			return parms;
		}
		public DbParameter[] GetDeleteParameters(int Id)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = Id;

			return parms;
		}
	}
}
