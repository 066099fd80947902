/*
 * Holds the state of one save or load run: the XML document, its RefCache and Data sections, the
 * reference cache, the serializer factory and named external objects. Save and Load both call
 * Reset first, which binds every serializer in the factory to this context and clears the previous
 * document and cache. They then build or read a document laid out as an ObjectSerializer root
 * element with a RefCache child followed by a Data child that holds a single object element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    /// <summary>
    /// 对象序列化上下文
    /// </summary>
    public class ObjectSerializerContext
    {
        private const string ROOT_NODE_NAME = "ObjectSerializer";
        private const string REF_CACHE_ROOT_NODE_NAME = "RefCache";
        private const string DATA_ROOT_NODE_NAME = "Data";

        /// <summary>
        /// 引用对象缓存
        /// </summary>
        internal ObjectSerializerRefCache _refCache;

        /// <summary>
        /// 序列化数据的文档
        /// </summary>
        internal XmlDocument _document;

        /// <summary>
        /// 序列化工厂
        /// </summary>
        internal ObjectSerializerFactory _factory;

        /// <summary>
        /// 数据节点的根节点
        /// </summary>
        internal XmlNode _dataRootNode;

        /// <summary>
        /// 引用缓存的根节点 
        /// </summary>
        internal XmlNode _refCacheRootNode;

        /// <summary>
        /// 序列化中使用到的外部对象
        /// </summary>
        internal Dictionary<string, object> _externalObject = new Dictionary<string, object>();

        /// <summary>
        /// 构造序列化上下文
        /// </summary>
        public ObjectSerializerContext()
        {
            this._refCache = new ObjectSerializerRefCache(this);
            // Without a factory argument the shared ObjectSerializerFactory.Instance is used, so
            // contexts created this way share serializer instances and each Reset rebinds them to
            // the context that called it.
            this._factory = ObjectSerializerFactory.Instance;
        }

        /// <summary>
        /// 构造序列化上下文
        /// </summary>
        /// <param name="factory">对象序列化工厂</param>
        public ObjectSerializerContext(ObjectSerializerFactory factory)
        {
            this._refCache = new ObjectSerializerRefCache(this);
            this._factory = factory;
        }

        /// <summary>
        /// 获取引用对象缓存
        /// </summary>
        public ObjectSerializerRefCache RefCache
        {
            get
            {
                return this._refCache;
            }
        }

        /// <summary>
        /// 获取序列化工厂
        /// </summary>
        public ObjectSerializerFactory Factory
        {
            get
            {
                return this._factory;
            }
        }

        /// <summary>
        /// 获取序列化数据的文档
        /// </summary>
        public XmlDocument Document
        {
            get
            {
                return this._document;
            }
        }

        /// <summary>
        /// 根据对象类型获取序列化器
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <returns>对象序列化器</returns>
        public IObjectSerializer GetSerializer(Type type)
        {
            // Both lookups read the factory's tables directly, the same tables SaveObject and
            // LoadObject in ObjectSerializerBase use.
            return this._factory._typeDict[type];
        }

        /// <summary>
        /// 根据名称获取序列化器
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>对象序列化器</returns>
        public IObjectSerializer GetSerializer(string name)
        {
            return this._factory._nameDict[name];
        }

        /// <summary>
        /// 注册外部对象
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">对象</param>
        public void RegisterExternalObject(string key, object value)
        {
            // Assigning an existing key replaces its value; serializers read these through
            // GetExternalObject.
            this._externalObject[key] = value;
        }

        /// <summary>
        /// 把对象保存到一个新的Xml文档中：根节点下是引用缓存的根节点和数据节点的根节点
        /// </summary>
        /// <param name="value">待保存的对象</param>
        /// <returns>Xml文档</returns>
        public XmlDocument Save(object value)
        {
            Reset();
            this._document = new XmlDocument();
            XmlNode rootNode = this._document.AppendChild(this._document.CreateElement(ROOT_NODE_NAME));
            // RefCache is added before Data, so objects that SaveRef writes while the data is
            // serialized sit in the section preceding the data that points to them.
            this._refCacheRootNode = rootNode.AppendChild(this._document.CreateElement(REF_CACHE_ROOT_NODE_NAME));
            this._dataRootNode = rootNode.AppendChild(this._document.CreateElement(DATA_ROOT_NODE_NAME));
            if (value == null)
            {
                this._dataRootNode.AppendChild(this._document.CreateElement("null"));
            }
            else
            {
                IObjectSerializer serializer = GetSerializer(value.GetType());
                // The top object's element is appended under Data before its serializer fills it,
                // the same order SaveObject follows.
                serializer.Save(this._dataRootNode.AppendChild(this._document.CreateElement(serializer.GetObjectName())), value);
            }
            return this._document;
        }

        /// <summary>
        /// 从Save保存的Xml文档中读取对象
        /// </summary>
        /// <param name="document">Xml文档</param>
        /// <returns>对象</returns>
        public object Load(XmlDocument document)
        {
            Reset();
            this._document = document;
            // The document must have the layout Save produces; the first child of Data is taken as
            // the top object, and its name picks the serializer as in LoadObject.
            this._refCacheRootNode = document.DocumentElement[REF_CACHE_ROOT_NODE_NAME];
            this._dataRootNode = document.DocumentElement[DATA_ROOT_NODE_NAME];
            XmlNode node = this._dataRootNode.FirstChild;
            if (node.Name.Equals("null"))
            {
                return null;
            }
            return GetSerializer(node.Name).Load(node);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // 设置所有序列化器的环境
            foreach (KeyValuePair<string, IObjectSerializer> keyPair in _factory._nameDict)
            {
                // Binding has to come before any node is created or read, since the serializers
                // reach the document only through the context set here.
                keyPair.Value.SetSerializerContext(this);
            }

            // 重置文档和数据
            this._document = null;
            // Between Reset and the next Save or Load there is no document, so serializer helpers
            // that create nodes cannot run.
            this._dataRootNode = null;
            this._refCacheRootNode = null;

            // 清空缓存
            this._refCache.Clear();
        }
    }
}
