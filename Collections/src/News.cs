/*
 * Builds News command parameters: a title of size 100, a category id, a category path of size 500,
 * unsized body text, a time, a hit count, an approval flag and a publisher id. Add sends these
 * eight in this order, update sends the same eight and then @Id at index 8, and delete sends @Id
 * alone. Only NewsInfo is mapped to DBNull.Value when null.
 */
using System;
using System.Data.Common;
using System.Data;
using Entity;
using Dranovio.DBHelper;
namespace Collections
{
	public class News : IDbParameter<Entity.News>
	{
		public DbParameter[] GetAddParameters(Entity.News entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@NewsTitle",DbType.String,100),
				DBContext.AddParameter("@CategoryId",DbType.Int32),
				DBContext.AddParameter("@CategoryPath",DbType.String,500),
				DBContext.AddParameter("@NewsInfo",DbType.String),
				DBContext.AddParameter("@NewsTime",DbType.DateTime),
				DBContext.AddParameter("@Hits",DbType.Int32),
				DBContext.AddParameter("@IsApproved",DbType.Boolean),
				DBContext.AddParameter("@PromulgatorId",DbType.Int32)
			};

			parms[0].Value = entity.NewsTitle;

			parms[1].Value = entity.CategoryId;

			parms[2].Value = entity.CategoryPath;

			if (entity.NewsInfo != null)
				parms[3].Value = entity.NewsInfo;
			else
				parms[3].Value = DBNull.Value;

			// Indexes 4 to 7 follow the order of the array above: NewsTime as DateTime, Hits as
			// Int32, IsApproved as Boolean and PromulgatorId as Int32.
			parms[4].Value = entity.NewsTime;

			parms[5].Value = entity.Hits;

			parms[6].Value = entity.IsApproved;

			parms[7].Value = entity.PromulgatorId;

			return parms;
		}
		public DbParameter[] GetUpdateParameters(Entity.News entity)
		{
			DbParameter[] parms = new DbParameter[] {
				DBContext.AddParameter("@NewsTitle",DbType.String,100),
				DBContext.AddParameter("@CategoryId",DbType.Int32),
				DBContext.AddParameter("@CategoryPath",DbType.String,500),
				DBContext.AddParameter("@NewsInfo",DbType.String),
				DBContext.AddParameter("@NewsTime",DbType.DateTime),
				DBContext.AddParameter("@Hits",DbType.Int32),
				DBContext.AddParameter("@IsApproved",DbType.Boolean),
				DBContext.AddParameter("@PromulgatorId",DbType.Int32),
				DBContext.AddParameter("@Id",DbType.Int32)
			};

			parms[0].Value = entity.NewsTitle;

			parms[1].Value = entity.CategoryId;

			parms[2].Value = entity.CategoryPath;

			if (entity.NewsInfo != null)
				parms[3].Value = entity.NewsInfo;
			else
				parms[3].Value = DBNull.Value;

			parms[4].Value = entity.NewsTime;

			parms[5].Value = entity.Hits;

			parms[6].Value = entity.IsApproved;

			parms[7].Value = entity.PromulgatorId;

			// The array has exactly nine entries, so any new field needs its parameter created
			// above before its value is set here; an index past the end throws
			// IndexOutOfRangeException.
			parms[8].Value = ((IGenericsRestrict)entity).Id;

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
