/*
 * Maps an Information entity onto DbParameters for its add, update and delete commands: a name of
 * size 50, unsized info text, a DateTime and a category id. Update adds @Id at the end, and delete
 * passes @Id alone.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	internal class Information : IDbParameter<Entity.Information>
	{
		public DbParameter[] GetAddParameters(Entity.Information entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@InformationName",DbType.String,50),
				DBContext.AddParameter("@InformationInfo",DbType.String),
				DBContext.AddParameter("@InformationTime",DbType.DateTime),
				DBContext.AddParameter("@CategoryId",DbType.Int32)
			};

			parms[0].Value = entity.InformationName;

			// A null InformationInfo is sent as DBNull.Value, because ADO.NET treats a null
			// parameter Value as not supplied rather than as SQL NULL; the other fields are copied
			// as they are.
			if (entity.InformationInfo != null)
				parms[1].Value = entity.InformationInfo;
			else
				parms[1].Value = DBNull.Value;

			parms[2].Value = entity.InformationTime;

			parms[3].Value = entity.CategoryId;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.Information entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@InformationName",DbType.String,50),
				DBContext.AddParameter("@InformationInfo",DbType.String),
				DBContext.AddParameter("@InformationTime",DbType.DateTime),
				DBContext.AddParameter("@CategoryId",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.InformationName;

			if (entity.InformationInfo != null)
				parms[1].Value = entity.InformationInfo;
			else
				parms[1].Value = DBNull.Value;

			parms[2].Value = entity.InformationTime;

			parms[3].Value = entity.CategoryId;

			// Index 4 holds the id, read through IGenericsRestrict; the cast throws if the entity
			// type does not implement that interface.
			parms[4].Value = ((IGenericsRestrict)entity).Id;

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
