/*
 * Builds the parameter arrays Base<Entity.SpecialAttribute> uses for its insert, update and delete
 * statements. It is located by reflection from the simple name SpecialAttribute. Only PresetValues
 * is null-checked and sent as DBNull.Value when missing. SAName, CategoryId and ControlType are
 * assigned directly. Update repeats the insert's four parameters in the same order and appends
 * @Id; delete uses @Id alone.
 */
using System;
 
using Entity;
using Dranovio.DBHelper;
 
using System.Data.Common;
using System.Data;
namespace Collections
{
    public class SpecialAttribute : IDbParameter<Entity.SpecialAttribute>
    {
        public DbParameter[] GetAddParameters(Entity.SpecialAttribute entity)
        {
            // The declared sizes are 50 for SAName, 10 for ControlType and 200 for PresetValues.
            DbParameter[] ps = new DbParameter[]
            {                                                    
                DBContext.AddParameter("@SAName", System.Data.DbType.String,50),
                DBContext.AddParameter("@CategoryId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ControlType", System.Data.DbType.String,10),
                DBContext.AddParameter("@PresetValues", System.Data.DbType.String,200)             
            };
            ps[0].Value = entity.SAName;
            ps[1].Value = entity.CategoryId;
            ps[2].Value = entity.ControlType;
            // A null PresetValues becomes DBNull.Value, so the column gets a database NULL. An
            // attribute with no preset values, for example, stores NULL.
            if (entity.PresetValues != null)
            {
                ps[3].Value = entity.PresetValues;
            }
            else
            {
                ps[3].Value = DBNull.Value;
            }
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.SpecialAttribute entity)
        {
             DbParameter[] ps = new DbParameter[]            
            {
                DBContext.AddParameter("@SAName", System.Data.DbType.String,50),
                DBContext.AddParameter("@CategoryId", System.Data.DbType.Int32),
                DBContext.AddParameter("@ControlType", System.Data.DbType.String,10),
                DBContext.AddParameter("@PresetValues", System.Data.DbType.String,200),
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            ps[0].Value = entity.SAName;
            ps[1].Value = entity.CategoryId;
            ps[2].Value = entity.ControlType;
            // Same null rule as the insert, so setting PresetValues to null on an update clears
            // the stored value.
            if (entity.PresetValues != null)
            {
                ps[3].Value = entity.PresetValues;
            }
            else
            {
                ps[3].Value = DBNull.Value;
            }
            // @Id occupies the last slot and picks the row to update.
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
