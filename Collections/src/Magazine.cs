/*
 * Converts a Magazine entity into add, update and delete parameters: name, image and path strings
 * with sizes 50, 50 and 100, plus unsized info text. Image and info may be null and then go out as
 * DBNull.Value, while name and path are copied unchanged. Update adds @Id as the fifth parameter.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class Magazine : IDbParameter<Entity.Magazine>
	{
		public DbParameter[] GetAddParameters(Entity.Magazine entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@MagazineName",DbType.String,50),
				DBContext.AddParameter("@MagazineImg",DbType.String,50),
				DBContext.AddParameter("@MagazineInfo",DbType.String),
				DBContext.AddParameter("@MagazinePath",DbType.String,100)
			};

			parms[0].Value = entity.MagazineName;

			// Each optional field has its own null check, because ADO.NET treats a parameter whose
			// Value is null as missing, not as a database NULL.
			if (entity.MagazineImg != null)
				parms[1].Value = entity.MagazineImg;
			else
				parms[1].Value = DBNull.Value;

			if (entity.MagazineInfo != null)
				parms[2].Value = entity.MagazineInfo;
			else
				parms[2].Value = DBNull.Value;

			parms[3].Value = entity.MagazinePath;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.Magazine entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@MagazineName",DbType.String,50),
				DBContext.AddParameter("@MagazineImg",DbType.String,50),
				DBContext.AddParameter("@MagazineInfo",DbType.String),
				DBContext.AddParameter("@MagazinePath",DbType.String,100),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.MagazineName;

			if (entity.MagazineImg != null)
				parms[1].Value = entity.MagazineImg;
			else
				parms[1].Value = DBNull.Value;

			if (entity.MagazineInfo != null)
				parms[2].Value = entity.MagazineInfo;
			else
				parms[2].Value = DBNull.Value;

			parms[3].Value = entity.MagazinePath;

			// Id comes from the IGenericsRestrict view of the entity.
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
