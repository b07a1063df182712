/*
 * Builds the parameter arrays Base<Entity.Prize> uses for its insert, update and delete
 * statements. The two optional text fields, PrizeImg and PrizeInfo, go to the database as
 * DBNull.Value when the entity holds null. PrizeName and PrizeScores are assigned directly. Update
 * repeats the four insert parameters and appends @Id; delete binds only @Id.
 */
using System;
 
using Entity;
using Dranovio.DBHelper;
 
using System.Data.Common;
using System.Data;
namespace Collections
{
    public class Prize : IDbParameter<Entity.Prize>
    {
        public DbParameter[] GetAddParameters(Entity.Prize entity)
        {
            // @PrizeInfo is declared without a size, unlike the other string parameters.
            DbParameter[] ps = new DbParameter[]
            {                                                    
                DBContext.AddParameter("@PrizeName", System.Data.DbType.String,50),
                DBContext.AddParameter("@PrizeImg", System.Data.DbType.String,50),
                DBContext.AddParameter("@PrizeInfo", System.Data.DbType.String),
                DBContext.AddParameter("@PrizeScores", System.Data.DbType.Int32)             
            };
            ps[0].Value = entity.PrizeName;
            // A null string is replaced with DBNull.Value so the column receives a database NULL
            // rather than a parameter with no value. For example, a prize with no image sends NULL
            // for @PrizeImg.
            if (entity.PrizeImg != null)
            {
                ps[1].Value = entity.PrizeImg;
            }
            else
            {
                ps[1].Value = DBNull.Value;
            }
            if (entity.PrizeInfo != null)
            {
                ps[2].Value = entity.PrizeInfo;
            }
            else
            {
                ps[2].Value = DBNull.Value;
            }
            // PrizeScores is an integer and is assigned without a check.
            ps[3].Value = entity.PrizeScores;
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.Prize entity)
        {
             DbParameter[] ps = new DbParameter[]            
            {
                DBContext.AddParameter("@PrizeName", System.Data.DbType.String,50),
                DBContext.AddParameter("@PrizeImg", System.Data.DbType.String,50),
                DBContext.AddParameter("@PrizeInfo", System.Data.DbType.String),
                DBContext.AddParameter("@PrizeScores", System.Data.DbType.Int32),
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            // The update uses the same null handling as the insert, so clearing PrizeImg or
            // PrizeInfo on the entity writes NULL over the stored value.
            ps[0].Value = entity.PrizeName;
            if (entity.PrizeImg != null)
            {
                ps[1].Value = entity.PrizeImg;
            }
            else
            {
                ps[1].Value = DBNull.Value;
            }
            if (entity.PrizeInfo != null)
            {
                ps[2].Value = entity.PrizeInfo;
            }
            else
            {
                ps[2].Value = DBNull.Value;
            }
            ps[3].Value = entity.PrizeScores;
            // @Id occupies the last slot, index 4.
            ps[4].Value = entity.Id;
            return ps;
        }

        /// <summary>
        /// Delete binds only the Id.
        /// </summary>
        public DbParameter[] GetDeleteParameters(int Id)
        {
            DbParameter[] ps = new DbParameter[]
            {
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            ps[0].Value = Id;
            return ps;
        }
    }
}
