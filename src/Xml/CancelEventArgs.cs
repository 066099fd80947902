using System;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    /// <summary>
    /// 取消事件参数
    /// </summary>
    public class CancelEventArgs : EventArgs
    {
        /// <summary>
        /// 获取或设置一个值，该值指示事件是否应该被取消
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// 序列化对象引用类型事件参数
    /// </summary>
    public class SerializerObjectEventArgs : EventArgs
    {
        /// <summary>
        /// 对象引用
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// 序列化XML节点事件参数
    /// </summary>
    public class SerializerNodeEventArgs : EventArgs
    {
        /// <summary>
        /// 序列化节点
        /// </summary>
        public System.Xml.XmlNode Node { get; set; }
    }

    /// <summary>
    /// 序列化XML节点取消事件参数
    /// </summary>
    public class SerializerNodeCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// 序列化节点
        /// </summary>
        public System.Xml.XmlNode Node { get; set; }
    }

    /// <summary>
    /// 序列化对象引用取消事件参数
    /// </summary>
    public class SerializerObjectCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// 对象引用
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// 序列化器引用缓存获取对象事件参数
    /// </summary>
    public class SerializerRefCacheGetObjectEventArgs
    {
        /// <summary>
        /// 成功
        /// </summary>
        internal bool _success;

        /// <summary>
        /// 对象引用
        /// </summary>
        internal object _obj;

        /// <summary>
        /// 唯一键
        /// </summary>
        internal Guid _key;

        /// <summary>
        /// 成功
        /// </summary>
        public bool Success { get { return this._success; } set { this._success = value; } }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        public object Object { get { return this._obj; } set { this._obj = value; } } //理论上值可以为空

        /// <summary>
        /// 该标志的唯一键
        /// </summary>
        public Guid Key { get { return this._key; } set { this._key = value; } }
    }
}
