/*
 * Builds the DbParameter arrays used to add, update and delete a PrizeExchange record made of a
 * client id, a prize id and a prize count, all Int32. Update repeats the three add parameters and
 * appends @Id, while delete sends only @Id.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections {
    public class PrizeExchange : IDbParameter<Entity.PrizeExchange> {
        public DbParameter[] GetAddParameters(Entity.PrizeExchange entity) {
            DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@ClientId",DbType.Int32),
				DBContext.AddParameter("@PrizeId",DbType.Int32),
                DBContext.AddParameter("@PrizeCount",DbType.Int32)
			};

            parms[0].Value = entity.ClientId;
            parms[1].Value = entity.PrizeId;
            // None of these fields gets a DBNull check; all three values are copied as they are
            // from the entity.
            parms[2].Value = entity.PrizeCount;

			return parms;
		}
        public DbParameter[] GetUpdateParameters(Entity.PrizeExchange entity) {
            DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@ClientId",DbType.Int32),
				DBContext.AddParameter("@PrizeId",DbType.Int32),
                DBContext.AddParameter("@PrizeCount",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

            parms[0].Value = entity.ClientId;
            parms[1].Value = entity.PrizeId;
            parms[2].Value = entity.PrizeCount;
            // Id, read through IGenericsRestrict, fills the fourth slot.
            parms[3].Value = ((IGenericsRestrict)entity).Id;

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
