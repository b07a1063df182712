/*
 * Prepares the parameters for adding, updating and deleting a NewsCategory: a name of size 50, a
 * path string of size 500 and a parent id. Update adds @Id as the fourth entry, and delete uses
 * @Id on its own.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class NewsCategory : IDbParameter<Entity.NewsCategory>
	{
		public DbParameter[] GetAddParameters(Entity.NewsCategory entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@CategoryName",DbType.String,50),
				DBContext.AddParameter("@CategoryPath",DbType.String,500),
				DBContext.AddParameter("@ParentId",DbType.Int32)
			};

			parms[0].Value = entity.CategoryName;

			parms[1].Value = entity.CategoryPath;

			// ParentId is copied without any check, so whatever value the entity holds reaches the
			// command unchanged.
			parms[2].Value = entity.ParentId;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.NewsCategory entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@CategoryName",DbType.String,50),
				DBContext.AddParameter("@CategoryPath",DbType.String,500),
				DBContext.AddParameter("@ParentId",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.CategoryName;

			parms[1].Value = entity.CategoryPath;

			parms[2].Value = entity.ParentId;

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
