/*
 * Maps objects to Guid keys in both directions, so an object shared in several places is stored
 * once and referred to by its key. GetObject first tries the in-memory tables. Next it looks for a
 * node under the context's reference root whose Id attribute matches, and loads that node's first
 * child with the serializer registered for the child's name. Last, it asks GetObjectEvent
 * subscribers. Whichever source succeeds is cached under the key, so later requests are answered
 * from memory until Clear empties both tables.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    /// <summary>
    /// 引用对象缓存：同一个对象只序列化一次，按唯一键引用
    /// </summary>
    public class ObjectSerializerRefCache
    {
        /// <summary>
        /// 序列化上下文
        /// </summary>
        internal ObjectSerializerContext _context;

        /// <summary>
        /// 对象到唯一键
        /// </summary>
        internal Dictionary<object, Guid> _refs = new Dictionary<object, Guid>();

        /// <summary>
        /// 唯一键到对象
        /// </summary>
        internal Dictionary<Guid, object> _keys = new Dictionary<Guid, object>();

        /// <summary>
        /// 构造引用对象缓存
        /// </summary>
        /// <param name="context">序列化上下文</param>
        public ObjectSerializerRefCache(ObjectSerializerContext context)
        {
            this._context = context;
        }

        /// <summary>
        /// 根据唯一键获取对象：缓存中没有时从文档的RefNode节点中加载，文档中也没有时由GetObjectEvent事件提供
        /// </summary>
        /// <param name="key">唯一键</param>
        /// <param name="value">对象</param>
        /// <returns>是否获取成功</returns>
        public bool GetObject(Guid key, out object value)
        {
            // A key cached with a null object still succeeds here and returns null.
            if (this._keys.TryGetValue(key, out value))
            {
                return true;
            }

            SerializerRefCacheGetObjectEventArgs e = new SerializerRefCacheGetObjectEventArgs();
            e.Key = key;
            XmlNode refNode = FindRefNode(key);
            // A matching node that has no child is treated like a missing node and falls through
            // to the event.
            if (refNode != null && refNode.FirstChild != null)
            {
                XmlNode node = refNode.FirstChild;
                // The child's element name selects the serializer, and a name not registered in
                // the factory makes the dictionary indexer throw.
                e.Object = this._context._factory._nameDict[node.Name].Load(node);
                e.Success = true;
            }
            else if (this.GetObjectEvent != null)
            {
                this.GetObjectEvent(this, e);
            }

            if (!e.Success)
            {
                return false;
            }

            value = e.Object;
            // Only successful results are cached, and the indexer overwrites any earlier entry for
            // the same key.
            this._keys[key] = value;
            // Null cannot be a dictionary key, so a null object can be reached only by its key.
            if (value != null)
            {
                this._refs[value] = key;
            }
            return true;
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public void Clear()
        {
            this._refs.Clear();
            this._keys.Clear();
        }

        /// <summary>
        /// 在文档的引用缓存根节点下查找唯一键的RefNode节点
        /// </summary>
        private XmlNode FindRefNode(Guid key)
        {
            if (this._context._refCacheRootNode == null)
            {
                return null;
            }
            // Returns the first child whose Id parses to the requested key; children without an Id
            // attribute are skipped.
            foreach (XmlNode refNode in this._context._refCacheRootNode.ChildNodes)
            {
                XmlAttribute id = refNode.Attributes["Id"];
                if (id != null && ObjectSerializerConvert.ToGuid(id.Value, Guid.Empty) == key)
                {
                    return refNode;
                }
            }
            return null;
        }

        /// <summary>
        /// 事件：缓存中没有唯一键的对象时触发
        /// </summary>
        public event SerializerRefCacheGetObjectEventHandler GetObjectEvent;
    }
}
