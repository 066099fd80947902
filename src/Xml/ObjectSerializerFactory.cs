/*
 * Holds one shared registry of XML object serializers, keyed both by the object type each one
 * handles and by the node name it reads. Register adds a serializer under both keys. Readers such
 * as ObjectSerializerRefCache look serializers up in the name table when they load nodes.
 */
using System;
using System.Collections.Generic;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    /// <summary>
    /// 对象序列化工厂：按对象类型和对象名称（Xml节点名称）查找序列化器
    /// </summary>
    public class ObjectSerializerFactory
    {
        private static ObjectSerializerFactory _instance;

        /// <summary>
        /// 获取单实例对象
        /// </summary>
        public static ObjectSerializerFactory Instance
        {
            get
            {
                // The instance is created on first access and reused after that.
                if (_instance == null)
                {
                    _instance = new ObjectSerializerFactory();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 按对象类型索引的序列化器
        /// </summary>
        internal Dictionary<Type, IObjectSerializer> _typeDict = new Dictionary<Type, IObjectSerializer>();

        /// <summary>
        /// 按对象名称索引的序列化器
        /// </summary>
        internal Dictionary<string, IObjectSerializer> _nameDict = new Dictionary<string, IObjectSerializer>();

        /// <summary>
        /// 注册序列化器
        /// </summary>
        /// <param name="serializer">对象序列化器</param>
        public virtual void Register(IObjectSerializer serializer)
        {
            // A later serializer with the same type or the same name replaces the earlier one only
            // in that table, so the two tables can end up pointing at different serializers.
            this._typeDict[serializer.GetObjectType()] = serializer;
            this._nameDict[serializer.GetObjectName()] = serializer;
        }
    }
}
