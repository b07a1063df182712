/*
 * Creates the add, update and delete parameters for a role: a name of size 20 and an unsized
 * description. Update adds @Id third, and delete sends only @Id.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class Roles : IDbParameter<Entity.Roles>
	{
		public DbParameter[] GetAddParameters(Entity.Roles entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@RoleName",DbType.String,20),
				DBContext.AddParameter("@RoleDescribe",DbType.String)
			};

			parms[0].Value = entity.RoleName;

			// RoleDescribe is optional; when it is null, DBNull.Value is stored so the command
			// gets a database NULL instead of a parameter with no value.
			if (entity.RoleDescribe != null)
				parms[1].Value = entity.RoleDescribe;
			else
				parms[1].Value = DBNull.Value;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.Roles entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@RoleName",DbType.String,20),
				DBContext.AddParameter("@RoleDescribe",DbType.String),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.RoleName;

			if (entity.RoleDescribe != null)
				parms[1].Value = entity.RoleDescribe;
			else
				parms[1].Value = DBNull.Value;

			// Id comes from the IGenericsRestrict interface.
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
