/*
 * Builds the parameter arrays that the data layer binds to the insert, update and delete
 * statements for a comment record. Each method creates its parameters through
 * DBContext.AddParameter with a name, a DbType and, for strings, a size. It then fills the values
 * by array position, so each index used in an assignment must match the slot order in the
 * initializer. The update array is the add array with @Id appended, and delete needs only @Id.
 */
using System;
using Entity;
using Dranovio.DBHelper;
using System.Data.Common;
using System.Data;
namespace Collections
{
    internal class Comment : IDbParameter<Entity.Comment>
    {
        #region IDbParameter<Comment> 成员

        public System.Data.Common.DbParameter[] GetAddParameters(Entity.Comment entity)
        {
            DbParameter[] parameters={	
                                        DBContext.AddParameter("@CommentInfo",DbType.String),
                                        DBContext.AddParameter("@CommenterName",DbType.String,50),
										DBContext.AddParameter("@CommenterEmail",DbType.String,50),
										DBContext.AddParameter("@CommentTime",DbType.DateTime),
										DBContext.AddParameter("@CommenterIp",DbType.String,15),
										DBContext.AddParameter("@CommentType",DbType.Int32),
                                        DBContext.AddParameter("@ObjectId",DbType.Int32)
                                   };
            // CommentInfo, time, IP, type and object id are assigned as they are; only the two
            // commenter fields below are turned into DBNull when null.
            parameters[0].Value = entity.CommentInfo;
            // In ADO.NET a null Value is not the same as DBNull.Value, so a missing name is
            // replaced here so that the provider sends a database NULL.
            if (entity.CommenterName != null)
                parameters[1].Value = entity.CommenterName;
            else
                parameters[1].Value = DBNull.Value;
            if (entity.CommenterEmail != null)
                parameters[2].Value = entity.CommenterEmail;
            else
                parameters[2].Value = DBNull.Value;
            parameters[3].Value = entity.CommentTime;
            parameters[4].Value = entity.CommenterIp;
            parameters[5].Value = entity.CommentType;
            parameters[6].Value = entity.ObjectId;
            return parameters;
        }

        public System.Data.Common.DbParameter[] GetUpdateParameters(Entity.Comment entity)
        {
            DbParameter[] parameters ={
                                         DBContext.AddParameter("@CommentInfo",DbType.String),
                                        DBContext.AddParameter("@CommenterName",DbType.String,50),
										DBContext.AddParameter("@CommenterEmail",DbType.String,50),
										DBContext.AddParameter("@CommentTime",DbType.DateTime),
										DBContext.AddParameter("@CommenterIp",DbType.String,15),
										DBContext.AddParameter("@CommentType",DbType.Int32),
                                        DBContext.AddParameter("@ObjectId",DbType.Int32),
										DBContext.AddParameter("@Id", DbType.Int32)	
                                   };
            parameters[0].Value = entity.CommentInfo;
            if (entity.CommenterName != null)
                parameters[1].Value = entity.CommenterName;
            else
                parameters[1].Value = DBNull.Value;
            if (entity.CommenterEmail != null)
                parameters[2].Value = entity.CommenterEmail;
            else
                parameters[2].Value = DBNull.Value;
            parameters[3].Value = entity.CommentTime;
            parameters[4].Value = entity.CommenterIp;
            parameters[5].Value = entity.CommentType;
            parameters[6].Value = entity.ObjectId;
            // Id is read through the IGenericsRestrict interface, which is the constraint type of
            // IDbParameter<T>, rather than through the entity class itself.
            parameters[7].Value = ((IGenericsRestrict)entity).Id;
            return parameters;
        }
        public DbParameter[] GetDeleteParameters(int Id)
        {
            DbParameter[] parameters ={
			DBContext.AddParameter("@Id", DbType.Int32)
            };
            parameters[0].Value = Id;
            return parameters;
        }
        #endregion
    }
}
