/*
 * Produces the DbParameter arrays for inserting, updating and deleting a Keywords row, whose only
 * data field is KeywordsName with size 20; update appends @Id and delete sends @Id alone.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	internal class Keywords : IDbParameter<Entity.Keywords>
	{
		public DbParameter[] GetAddParameters(Entity.Keywords entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@KeywordsName",DbType.String,20)
			};

			parms[0].Value = entity.KeywordsName;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.Keywords entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@KeywordsName",DbType.String,20),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			// Index 0 is the name and index 1 the id, matching the order in which the parameters
			// were created above.
			parms[0].Value = entity.KeywordsName;

			parms[1].Value = ((IGenericsRestrict)entity).Id;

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
