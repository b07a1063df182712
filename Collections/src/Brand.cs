/*
 * Turns a Brand entity into the DbParameter arrays for its add, update and delete commands, each
 * built with DBContext.AddParameter from a name, a DbType and, for the string field, a size of 20.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	internal class Brand : IDbParameter<Entity.Brand>
	{
		public DbParameter[] GetAddParameters(Entity.Brand entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@BrandName",DbType.String,20)
			};

			parms[0].Value = entity.BrandName;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.Brand entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@BrandName",DbType.String,20),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.BrandName;

			// Id is read through the IGenericsRestrict interface and goes after the data field; an
			// entity type that does not implement it makes this cast throw InvalidCastException.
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
