/*
 * Turns a RoleResourcesPermission entity, which ties a role id, a resource flag and a permission
 * id together, into parameters for its add, update and delete commands. All values are Int32,
 * update appends @Id, and delete uses @Id alone.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class RoleResourcesPermission : IDbParameter<Entity.RoleResourcesPermission>
	{
		public DbParameter[] GetAddParameters(Entity.RoleResourcesPermission entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@RoleId",DbType.Int32),
				DBContext.AddParameter("@ResourceFlag",DbType.Int32),
				DBContext.AddParameter("@PermissionId",DbType.Int32)
			};

			parms[0].Value = entity.RoleId;

			// ResourceFlag is sent as an Int32 exactly as stored, with no masking or check applied
			// here.
			parms[1].Value = entity.ResourceFlag;

			parms[2].Value = entity.PermissionId;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.RoleResourcesPermission entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@RoleId",DbType.Int32),
				DBContext.AddParameter("@ResourceFlag",DbType.Int32),
				DBContext.AddParameter("@PermissionId",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.RoleId;

			parms[1].Value = entity.ResourceFlag;

			parms[2].Value = entity.PermissionId;

			// The id goes last so that indexes 0 to 2 line up with the add array.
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
