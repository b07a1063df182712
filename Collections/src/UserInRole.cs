/*
 * Builds parameters for adding, updating and deleting a UserInRole pairing of a user id and a role
 * id, both Int32; update puts @Id after the pair, and delete sends @Id alone.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class UserInRole : IDbParameter<Entity.UserInRole>
	{
		public DbParameter[] GetAddParameters(Entity.UserInRole entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@UserId",DbType.Int32),
				DBContext.AddParameter("@RoleId",DbType.Int32)
			};

			parms[0].Value = entity.UserId;

			// Both ids are copied without any range or existence check; nothing here confirms that
			// the user or the role exists.
			parms[1].Value = entity.RoleId;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.UserInRole entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@UserId",DbType.Int32),
				DBContext.AddParameter("@RoleId",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.UserId;

			parms[1].Value = entity.RoleId;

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
