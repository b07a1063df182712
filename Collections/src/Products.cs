/*
 * Builds the parameter arrays Base<Entity.Products> passes to its insert, update and delete
 * statements, found by reflection from the simple name Products. Insert declares twenty-two
 * fields. Update declares twenty-three in a different order: @Id first, ScoresCount and Hits moved
 * up after CommentScores, and PromulgatorId last. So the same field sits at different indexes in
 * the two methods. Describe, EntityPath and ProductImg become DBNull.Value when null; every other
 * field is assigned as it stands.
 */
using System;
using Dranovio.DBHelper;
using Entity;
using System.Data.Common;
using System.Data;

namespace Collections
{
    public class Products : IDbParameter<Entity.Products>
    {
        public DbParameter[] GetAddParameters(Entity.Products entity)
        {
            // The sizes given here are 100 for ProductName, 500 for CategoryPath, 50 for ArtNo, 10
            // for EntityPath and 100 for ProductImg. Describe is declared without a size.
            DbParameter[] ps = new DbParameter[]
            {
                DBContext.AddParameter("@ProductName", System.Data.DbType.String, 100),
                DBContext.AddParameter("@CategoryId", System.Data.DbType.Int32),
                DBContext.AddParameter("@CategoryPath", System.Data.DbType.String, 500),
                DBContext.AddParameter("@MerchantId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ArtNo", System.Data.DbType.String, 50),
                DBContext.AddParameter("@BrandId", System.Data.DbType.Int32),
                DBContext.AddParameter("@CommonPrice", System.Data.DbType.Currency),
                DBContext.AddParameter("@VipPrice", System.Data.DbType.Currency),
                DBContext.AddParameter("@Stocks", System.Data.DbType.Int32),
                DBContext.AddParameter("@CommentScores", System.Data.DbType.Int32),
                DBContext.AddParameter("@Describe", System.Data.DbType.String),
                DBContext.AddParameter("@EntityId", System.Data.DbType.Int32),
                DBContext.AddParameter("@EntityPath", System.Data.DbType.String, 10),
                DBContext.AddParameter("@ProductImg", System.Data.DbType.String, 100),
                DBContext.AddParameter("@PromulgatorId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ScoresCount", System.Data.DbType.Int32),
                DBContext.AddParameter("@Hits", System.Data.DbType.Int32),
                DBContext.AddParameter("@IsSpecialOffer", System.Data.DbType.Boolean),
                DBContext.AddParameter("@IsRecommend", System.Data.DbType.Boolean),
                DBContext.AddParameter("@ProductTime", System.Data.DbType.DateTime),
                DBContext.AddParameter("@IsSell", System.Data.DbType.Boolean),
                DBContext.AddParameter("@ProductScores", System.Data.DbType.Int32)             
            };
            // Indexes 0 to 9 follow the initializer in order, from ProductName to CommentScores.
            // Inserting a parameter above shifts every later assignment.
            ps[0].Value = entity.ProductName;
            ps[1].Value = entity.CategoryId;
            ps[2].Value = entity.CategoryPath;
            ps[3].Value = entity.MerchantId;
            ps[4].Value = entity.ArtNo;
            ps[5].Value = entity.BrandId;
            ps[6].Value = entity.CommonPrice;
            ps[7].Value = entity.VipPrice;
            ps[8].Value = entity.Stocks;
            ps[9].Value = entity.CommentScores;
            // Describe maps to index 10 in the insert array. A null description is sent as a
            // database NULL.
            if (entity.Describe != null)
            {
                ps[10].Value = entity.Describe;
            }
            else
            {
                ps[10].Value = DBNull.Value;
            }
            ps[11].Value = entity.EntityId;
            // EntityPath at index 12 and ProductImg at index 13 get the same null handling.
            if (entity.EntityPath != null)
            {
                ps[12].Value = entity.EntityPath;
            }
            else
            {
                ps[12].Value = DBNull.Value;
            }
            if (entity.ProductImg != null)
            {
                ps[13].Value = entity.ProductImg;
            }
            else
            {
                ps[13].Value = DBNull.Value;
            }
            // Indexes 14 to 21 run from PromulgatorId to ProductScores, matching the tail of the
            // initializer.
            ps[14].Value = entity.PromulgatorId;
            ps[15].Value = entity.ScoresCount;
            ps[16].Value = entity.Hits;
            ps[17].Value = entity.IsSpecialOffer;
            ps[18].Value = entity.IsRecommend;
            ps[19].Value = entity.ProductTime;
            ps[20].Value = entity.IsSell;
            ps[21].Value = entity.ProductScores;
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.Products entity)
        {
             // This order differs from the insert. For example, Describe is index 13 here but
             // index 10 there. Each method's assignments must be checked against its own
             // initializer. The trailing comma after the last parameter is allowed in a C# array
             // initializer.
             DbParameter[] ps = new DbParameter[]
            {
                DBContext.AddParameter("@Id", System.Data.DbType.Int32),
                DBContext.AddParameter("@ProductName", System.Data.DbType.String, 100),
                DBContext.AddParameter("@CategoryId", System.Data.DbType.Int32),
                DBContext.AddParameter("@CategoryPath", System.Data.DbType.String, 500),
                DBContext.AddParameter("@MerchantId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ArtNo", System.Data.DbType.String, 50),
                DBContext.AddParameter("@BrandId", System.Data.DbType.Int32),
                DBContext.AddParameter("@CommonPrice", System.Data.DbType.Currency),
                DBContext.AddParameter("@VipPrice", System.Data.DbType.Currency),
                DBContext.AddParameter("@Stocks", System.Data.DbType.Int32),
                DBContext.AddParameter("@CommentScores", System.Data.DbType.Int32),
                DBContext.AddParameter("@ScoresCount", System.Data.DbType.Int32),
                DBContext.AddParameter("@Hits", System.Data.DbType.Int32),
                DBContext.AddParameter("@Describe", System.Data.DbType.String),
                DBContext.AddParameter("@IsSpecialOffer", System.Data.DbType.Boolean),
                DBContext.AddParameter("@IsRecommend", System.Data.DbType.Boolean),    
                DBContext.AddParameter("@EntityId", System.Data.DbType.Int32),
                DBContext.AddParameter("@EntityPath", System.Data.DbType.String, 10),
                DBContext.AddParameter("@ProductImg", System.Data.DbType.String, 100),
                DBContext.AddParameter("@ProductTime", System.Data.DbType.DateTime),
                DBContext.AddParameter("@IsSell", System.Data.DbType.Boolean),
                DBContext.AddParameter("@ProductScores", System.Data.DbType.Int32),
                DBContext.AddParameter("@PromulgatorId", System.Data.DbType.Int32),

            };
            // @Id is at index 0 here, so every field shifts by one against its declared slot.
            ps[0].Value = entity.Id;
            ps[1].Value = entity.ProductName;
            ps[2].Value = entity.CategoryId;
            ps[3].Value = entity.CategoryPath;
            ps[4].Value = entity.MerchantId;
            ps[5].Value = entity.ArtNo;
            ps[6].Value = entity.BrandId;
            ps[7].Value = entity.CommonPrice;
            ps[8].Value = entity.VipPrice;
            ps[9].Value = entity.Stocks;
            ps[10].Value = entity.CommentScores;
            // ScoresCount and Hits sit at 11 and 12 here, while the insert places them at 15 and
            // 16.
            ps[11].Value = entity.ScoresCount;
            ps[12].Value = entity.Hits;
            // Describe at index 13 follows the same null-to-DBNull rule as in the insert.
            if (entity.Describe != null)
            {
                ps[13].Value = entity.Describe;
            }
            else
            {
                ps[13].Value = DBNull.Value;
            }
            ps[14].Value = entity.IsSpecialOffer;
            ps[15].Value = entity.IsRecommend;
            ps[16].Value = entity.EntityId;
            // EntityPath at 17 and ProductImg at 18 are null-checked as well.
            if (entity.EntityPath != null)
            {
                ps[17].Value = entity.EntityPath;
            }
            else
            {
                ps[17].Value = DBNull.Value;
            }
            if (entity.ProductImg != null)
            {
                ps[18].Value = entity.ProductImg;
            }
            else
            {
                ps[18].Value = DBNull.Value;
            }
            ps[19].Value = entity.ProductTime;
            ps[20].Value = entity.IsSell;
            ps[21].Value = entity.ProductScores;
            // PromulgatorId moves to the last slot, index 22, in the update.
            ps[22].Value = entity.PromulgatorId;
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
