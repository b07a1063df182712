/*
 * Builds the parameter arrays Base<Entity.UserData> passes to its insert, update and delete
 * statements, found by reflection from the simple name UserData. Insert declares twelve fields;
 * update uses the same twelve in the same order plus @Id at index 12, carrying both UserId and Id.
 * Optional strings (RealName, Phone, Mobile, Address, Zip and Email) are sent as DBNull.Value when
 * null. BirthDay, a DateTime that cannot be null, is sent as DBNull.Value when it equals
 * DateTime.MinValue. UserId, Sex, IsVip, Scores and ScoresAll are assigned directly.
 */
using System;
 
using Entity;
using Dranovio.DBHelper;
 
using System.Data.Common;
using System.Data;
namespace Collections
{
    public class UserData : IDbParameter<Entity.UserData>
    {
        public DbParameter[] GetAddParameters(Entity.UserData entity)
        {
            // The declared sizes are 50 for RealName, Address and Email, 20 for Phone, 11 for
            // Mobile and 6 for Zip. Sex is passed as an Int32.
            DbParameter[] ps = new DbParameter[]
            {                                                    
                DBContext.AddParameter("@UserId", System.Data.DbType.Int32),
                DBContext.AddParameter("@RealName", System.Data.DbType.String,50),
                DBContext.AddParameter("@Phone", System.Data.DbType.String,20),
                DBContext.AddParameter("@Mobile", System.Data.DbType.String,11),
                DBContext.AddParameter("@Sex", System.Data.DbType.Int32),
                DBContext.AddParameter("@Address", System.Data.DbType.String,50),
                DBContext.AddParameter("@BirthDay", System.Data.DbType.DateTime),
                DBContext.AddParameter("@Zip", System.Data.DbType.String,6),
                DBContext.AddParameter("@Email", System.Data.DbType.String,50),
                DBContext.AddParameter("@IsVip", System.Data.DbType.Boolean),
                DBContext.AddParameter("@Scores", System.Data.DbType.Int32),
                DBContext.AddParameter("@ScoresAll", System.Data.DbType.Int32)             
            };
            // UserId is an integer assigned without a check, unlike the optional text fields that
            // follow.
            ps[0].Value = entity.UserId;
            // Each optional string gets the same treatment: a null value becomes DBNull.Value, so
            // the column receives a database NULL.
            if (entity.RealName != null)
            {
                ps[1].Value = entity.RealName;
            }
            else
            {
                ps[1].Value = DBNull.Value;
            }
            if (entity.Phone != null)
            {
                ps[2].Value = entity.Phone;
            }
            else
            {
                ps[2].Value = DBNull.Value;
            }
            if (entity.Mobile != null)
            {
                ps[3].Value = entity.Mobile;
            }
            else
            {
                ps[3].Value = DBNull.Value;
            }
            ps[4].Value = entity.Sex;
            if (entity.Address != null)
            {
                ps[5].Value = entity.Address;
            }
            else
            {
                ps[5].Value = DBNull.Value;
            }
            // DateTime is a value type, so DateTime.MinValue, the default for an unset DateTime,
            // stands for "no birthday". For example, an entity created without setting BirthDay
            // sends NULL here instead of the earliest possible date.
            if (entity.BirthDay != DateTime.MinValue)
            {
                ps[6].Value = entity.BirthDay;
            }
            else
            {
                ps[6].Value = DBNull.Value;
            }
            if (entity.Zip != null)
            {
                ps[7].Value = entity.Zip;
            }
            else
            {
                ps[7].Value = DBNull.Value;
            }
            if (entity.Email != null)
            {
                ps[8].Value = entity.Email;
            }
            else
            {
                ps[8].Value = DBNull.Value;
            }
            // IsVip, Scores and ScoresAll are value types and are assigned directly at indexes 9
            // to 11.
            ps[9].Value = entity.IsVip;
            ps[10].Value = entity.Scores;
            ps[11].Value = entity.ScoresAll;     
            return ps;
        }
    
        public DbParameter[] GetUpdateParameters(Entity.UserData entity)
        {
             // The first twelve slots match the insert exactly, so indexes 0 to 11 mean the same
             // field in both methods. @Id is appended as index 12.
             DbParameter[] ps = new DbParameter[]            
            {
                DBContext.AddParameter("@UserId", System.Data.DbType.Int32),
                DBContext.AddParameter("@RealName", System.Data.DbType.String,50),
                DBContext.AddParameter("@Phone", System.Data.DbType.String,20),
                DBContext.AddParameter("@Mobile", System.Data.DbType.String,11),
                DBContext.AddParameter("@Sex", System.Data.DbType.Int32),
                DBContext.AddParameter("@Address", System.Data.DbType.String,50),
                DBContext.AddParameter("@BirthDay", System.Data.DbType.DateTime),
                DBContext.AddParameter("@Zip", System.Data.DbType.String,6),
                DBContext.AddParameter("@Email", System.Data.DbType.String,50),
                DBContext.AddParameter("@IsVip", System.Data.DbType.Boolean),
                DBContext.AddParameter("@Scores", System.Data.DbType.Int32),
                DBContext.AddParameter("@ScoresAll", System.Data.DbType.Int32),
                DBContext.AddParameter("@Id", System.Data.DbType.Int32)
            };
            // UserId is written again on update as well as being passed alongside Id.
            ps[0].Value = entity.UserId;
            if (entity.RealName != null)
            {
                ps[1].Value = entity.RealName;
            }
            else
            {
                ps[1].Value = DBNull.Value;
            }
            if (entity.Phone != null)
            {
                ps[2].Value = entity.Phone;
            }
            else
            {
                ps[2].Value = DBNull.Value;
            }
            if (entity.Mobile != null)
            {
                ps[3].Value = entity.Mobile;
            }
            else
            {
                ps[3].Value = DBNull.Value;
            }
            ps[4].Value = entity.Sex;
            if (entity.Address != null)
            {
                ps[5].Value = entity.Address;
            }
            else
            {
                ps[5].Value = DBNull.Value;
            }
            // The MinValue rule applies on update too, so resetting BirthDay to DateTime.MinValue
            // writes NULL over a stored date.
            if (entity.BirthDay != DateTime.MinValue)
            {
                ps[6].Value = entity.BirthDay;
            }
            else
            {
                ps[6].Value = DBNull.Value;
            }
            if (entity.Zip != null)
            {
                ps[7].Value = entity.Zip;
            }
            else
            {
                ps[7].Value = DBNull.Value;
            }
            if (entity.Email != null)
            {
                ps[8].Value = entity.Email;
            }
            else
            {
                ps[8].Value = DBNull.Value;
            }
            ps[9].Value = entity.IsVip;
            ps[10].Value = entity.Scores;
            ps[11].Value = entity.ScoresAll;
            // @Id in the last slot picks the row; it is separate from the UserId at index 0.
            ps[12].Value = entity.Id;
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
