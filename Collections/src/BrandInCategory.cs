/*
 * Builds the parameter arrays for adding, updating and deleting a BrandInCategory link between a
 * brand id and a category id, plus its category path string of size 500. Add fills three
 * parameters, update fills the same three followed by @Id, and delete fills only @Id.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	internal class BrandInCategory : IDbParameter<Entity.BrandInCategory>
	{
		public DbParameter[] GetAddParameters(Entity.BrandInCategory entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@BrandId",DbType.Int32),
				DBContext.AddParameter("@CategoryId",DbType.Int32),
				DBContext.AddParameter("@CategoryPath",DbType.String,500)
			};

			parms[0].Value = entity.BrandId;

			parms[1].Value = entity.CategoryId;

			// Values are set by array index, so these indexes must match the order of the
			// AddParameter calls above; inserting a parameter shifts every later index.
			parms[2].Value = entity.CategoryPath;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.BrandInCategory entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@BrandId",DbType.Int32),
				DBContext.AddParameter("@CategoryId",DbType.Int32),
				DBContext.AddParameter("@CategoryPath",DbType.String,500),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.BrandId;

			parms[1].Value = entity.CategoryId;

			parms[2].Value = entity.CategoryPath;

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
