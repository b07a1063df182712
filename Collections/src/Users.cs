/*
 * Prepares the DbParameters for inserting, updating and deleting a user account: a login name of
 * size 50, a password of size 32 and a group id. Update adds @Id fourth, and delete sends only
 * @Id.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class Users : IDbParameter<Entity.Users>
	{
		public DbParameter[] GetAddParameters(Entity.Users entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@LoginName",DbType.String,50),
				DBContext.AddParameter("@PassWord",DbType.String,32),
				DBContext.AddParameter("@GroupId",DbType.Int32)
			};

			parms[0].Value = entity.LoginName;

			// PassWord is put in exactly as the entity holds it; this method does no hashing or
			// encoding of its own.
			parms[1].Value = entity.PassWord;

			parms[2].Value = entity.GroupId;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.Users entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@LoginName",DbType.String,50),
				DBContext.AddParameter("@PassWord",DbType.String,32),
				DBContext.AddParameter("@GroupId",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.LoginName;

			parms[1].Value = entity.PassWord;

			parms[2].Value = entity.GroupId;

			// Id is read through IGenericsRestrict.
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
