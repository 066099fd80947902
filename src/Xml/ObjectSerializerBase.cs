/*
 * Provides the shared machinery for type-specific XML serializers: subclasses implement DoLoad and
 * DoSave, and the public Load and Save wrap those calls in before and after events that can cancel
 * the step or replace its node or value. Protected helpers turn typed values into element text or
 * attribute strings through ObjectSerializerConvert. Nested objects become child elements named by
 * the serializer the context's factory holds for the value's runtime type, and LoadObject finds
 * that serializer again by element name. Every node and attribute comes from the context's
 * Document, so a context with a document must be set before any helper runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    /// <summary>
    /// 对象序列化的基类
    /// </summary>
    public abstract class ObjectSerializerBase : IObjectSerializer
    {
        /// <summary>
        /// 序列化相关的环境与配置
        /// </summary>
        protected internal ObjectSerializerContext _context;

        /// <summary>
        /// 获取序列化的对象类型
        /// </summary>
        /// <returns>对象的类型</returns>
        public abstract Type GetObjectType();

        /// <summary>
        /// 获取对象名称
        /// 具体的序列化器要修改对象名称的话，重载该方法即可
        /// </summary>
        /// <returns>对象名称</returns>
        public virtual string GetObjectName()
        {
            // The default element name is the short name of the serialized type, without its
            // namespace; SaveObject, SaveRef and ObjectSerializerContext.Save write it as the
            // element name that LoadObject and the context later look up in the factory's name
            // table.
            return GetObjectType().Name;
        }

        /// <summary>
        /// 获取序列化上下文配置
        /// </summary>
        /// <returns>序列化上下文配置</returns>
        public virtual ObjectSerializerContext GetSerializerContext()
        {
            // CreateXmlNode and CreateXmlAttribute reach the document only through this getter, so
            // an override changes which document new nodes are created in.
            return _context;
        }

        /// <summary>
        /// 设置序列化上下文配置
        /// </summary>
        /// <param name="context">序列化上下文配置</param>
        public virtual void SetSerializerContext(ObjectSerializerContext context)
        {
            // ObjectSerializerContext.Reset calls this on every serializer in its factory's name
            // table, so all of them share that context's document, reference cache and external
            // objects until another context using the same factory resets them.
            _context = context;
        }

        /// <summary>
        /// 从一个Xml节点中读取一个对象
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <returns>对象</returns>
        public object Load(XmlNode node)
        {
            // LoadingEvent is raised first; a handler may set Cancel to skip DoLoad or put a
            // different node into the arguments, and the node left there is the one actually read.
            SerializerNodeCancelEventArgs nodeCancelArgs = new SerializerNodeCancelEventArgs();
            nodeCancelArgs.Node = node;
            OnLoadingEvent(nodeCancelArgs);

            object value = null;
            if (nodeCancelArgs.Cancel == false)
            {
                value = DoLoad(nodeCancelArgs.Node);
            }

            // LoadedEvent fires even when loading was cancelled, in which case the value it
            // carries is null; a handler may replace Value, and whatever it leaves there is what
            // this method returns.
            SerializerObjectEventArgs objectArgs = new SerializerObjectEventArgs();
            objectArgs.Value = value;
            OnLoadedEvent(objectArgs);

            return objectArgs.Value;
        }

        /// <summary>
        /// 从一个Xml节点中读取对象并写入到另一个对象中
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <param name="value">需要从Xml节点读值并写入的对象</param>
        public void Load(XmlNode node, object value)
        {
            // Runs the same event sequence as the other overload, but DoLoad fills the caller's
            // existing object instead of creating one.
            SerializerNodeCancelEventArgs nodeCancelArgs = new SerializerNodeCancelEventArgs();
            nodeCancelArgs.Node = node;
            OnLoadingEvent(nodeCancelArgs);

            if (nodeCancelArgs.Cancel == false)
            {
                DoLoad(nodeCancelArgs.Node, value);
            }

            // LoadedEvent still fires on cancel, carrying the untouched target object; a Value
            // assigned by a handler goes nowhere, because this overload returns nothing.
            SerializerObjectEventArgs objectArgs = new SerializerObjectEventArgs();
            objectArgs.Value = value;
            OnLoadedEvent(objectArgs);
        }

        /// <summary>
        /// 把对象值写入到Xml节点中
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <param name="value">需要写入到Xml节点中的对象值</param>
        public void Save(XmlNode node, object value)
        {
            // SavingEvent handlers may cancel the write or substitute another object; DoSave
            // receives the value left in the arguments, not necessarily the one passed in.
            SerializerObjectCancelEventArgs objectArgs = new SerializerObjectCancelEventArgs();
            objectArgs.Value = value;
            OnSavingEvent(objectArgs);

            if (objectArgs.Cancel == false)
            {
                // When cancelled, the node supplied by the caller is left as it is, which under
                // SaveObject means an empty element already named after this serializer.
                DoSave(node, objectArgs.Value);
            }

            SerializerNodeEventArgs nodeArgs = new SerializerNodeEventArgs();
            nodeArgs.Node = node;
            // SavedEvent is raised whether or not the save was cancelled, always with the node
            // that was passed in.
            OnSavedEvent(nodeArgs);
        }

        /// <summary>
        /// 实际进行 从一个Xml节点中读取对象 的方法
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <returns>对象</returns>
        protected abstract object DoLoad(XmlNode node);

        /// <summary>
        /// 实际进行 从一个Xml节点中读取对象并写入到另一个对象中 的方法
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <param name="value">需要从Xml节点读值并写入的对象</param>
        protected abstract void DoLoad(XmlNode node, object value);

        /// <summary>
        /// 实际进行 把对象值写入到Xml节点中 的方法
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <param name="value">需要写入到Xml节点中的对象值</param>
        protected abstract void DoSave(XmlNode node, object value);

        #region 扩展的简便方法

        /// <summary>
        /// 读取列表
        /// </summary>
        /// <typeparam name="T">列表项类型</typeparam>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">列表节点名称</param>
        /// <param name="outLst">读取并转化后的列表</param>
        protected virtual void LoadList<T>(XmlNode parentNode, string name, List<T> outLst)
        {
            // A missing list element leaves outLst untouched; otherwise every child node is read
            // and appended, so items already in outLst are kept and the loaded ones follow them.
            XmlNode nodeLst = GetXmlNode(parentNode, name);
            if (nodeLst != null)
            {
                foreach (XmlNode nodeItem in nodeLst.ChildNodes)
                {
                    // The child's element name chooses its serializer, and a child named null
                    // yields null, which the cast accepts only when T is a reference or nullable
                    // type.
                    T item = (T)LoadObject(nodeItem);
                    outLst.Add(item);
                }
            }
        }

        /// <summary>
        /// 写入列表
        /// </summary>
        /// <typeparam name="T">列表值类型</typeparam>
        /// <param name="parentNode">Xml父节点</param>
        /// <param name="name">列表节点名称</param>
        /// <param name="lst">待写入的列表</param>
        /// <returns>列表节点</returns>
        protected virtual XmlNode SaveList<T>(XmlNode parentNode, string name, List<T> lst)
        {
            // 创建列表节点
            XmlNode nodeLst = CreateXmlNode(parentNode, name);

            // 写入列表的元素
            foreach (var item in lst)
            {
                // Each item becomes a child element named by its serializer, or an empty null
                // element for a null item, in list order, so LoadList rebuilds the same order.
                SaveObject(nodeLst, item);
            }

            return nodeLst;
        }

        /// <summary>
        /// 读取解析树表达式
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">解析树表达式的节点名称</param>
        /// <returns>解析树对象</returns>
        protected virtual ExprTree LoadExprTree(XmlNode parentNode, string name)
        {
            // A missing element and one holding only white space both give null rather than an
            // expression tree.
            string text = LoadString(parentNode, name);
            if (!string.IsNullOrWhiteSpace(text))
            {
                return new ExprTree(text);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 写入解析树表达式
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">解析树表达式的节点名称</param>
        /// <param name="exprTree">要从哪个解析树中获取表达式</param>
        /// <returns>解析树节点表达式节点</returns>
        protected virtual XmlNode SaveExprTree(XmlNode parentNode, string name, ExprTree exprTree)
        {
            // A null tree is saved as an empty element, which LoadExprTree reads back as null, so
            // null survives the round trip.
            string text = exprTree != null ? exprTree.Expression : string.Empty;
            return SaveString(parentNode, name, text);
        }

        /// <summary>
        /// 读取字符编码
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">字符编码的节点名称</param>
        /// <returns>载入的字符编码</returns>
        protected virtual Encoding LoadEncoding(XmlNode parentNode, string name)
        {
            string text = LoadString(parentNode, name);
            if (!string.IsNullOrWhiteSpace(text))
            {
                // The stored text is the encoding's web name, for example utf-8 for UTF-8, which
                // Encoding.GetEncoding resolves back to an encoding; a name it does not know makes
                // it throw.
                return Encoding.GetEncoding(text);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 写入字符编码
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">字符编码的节点名称</param>
        /// <param name="encoding">待写入的字符编码</param>
        /// <returns>字符编码节点</returns>
        protected virtual XmlNode SaveEncoding(XmlNode parentNode, string name, Encoding encoding)
        {
            // A null encoding is written as empty text, which LoadEncoding turns back into null.
            string text = encoding != null ? encoding.WebName : string.Empty;
            return SaveString(parentNode, name, text);
        }

        /// <summary>
        /// 读取字节数组
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">字节数组的节点名称</param>
        /// <returns>载入的字节数组</returns>
        protected virtual byte[] LoadByteArray(XmlNode parentNode, string name)
        {
            // The element text is Base64; a missing element gives null text, which
            // Convert.FromBase64String rejects with an exception rather than returning an empty
            // array.
            return ObjectSerializerConvert.ToByteArray(LoadString(parentNode, name));
        }

        /// <summary>
        /// 写入字节数组
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">字节数组的节点名称</param>
        /// <param name="bytes">待写入的字节数组</param>
        /// <returns>字节数组节点</returns>
        protected virtual XmlNode SaveByteArray(XmlNode parentNode, string name, byte[] bytes)
        {
            // The whole array is written as one Base64 string inside the element.
            string text = ObjectSerializerConvert.ToString(bytes);
            return SaveString(parentNode, name, text);
        }

        /// <summary>
        /// 读取颜色属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的颜色</returns>
        protected virtual Color LoadAttrColor(XmlNode parentNode, string attrName)
        {
            // The attribute holds either a known color name or a hex string starting with #;
            // ObjectSerializerConvert.ToColor uses the text length to choose between the ARGB and
            // RGB forms.
            return ObjectSerializerConvert.ToColor(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入颜色属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="color">颜色值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrColor(XmlNode parentNode, string attrName, Color color)
        {
            // A named color keeps its name in the attribute, so it loads back as the same named
            // color rather than as bare ARGB values.
            string text = ObjectSerializerConvert.ToString(color);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取DateTime属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的时间</returns>
        protected virtual DateTime LoadAttrDateTime(XmlNode parentNode, string attrName)
        {
            // The attribute must match the yyyy/MM/dd-HH:mm:ss pattern used by
            // ObjectSerializerConvert.ToDateTime, so only whole seconds are kept.
            return ObjectSerializerConvert.ToDateTime(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入DateTime属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="dateTime">时间值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrDateTime(XmlNode parentNode, string attrName, DateTime dateTime)
        {
            // Written with the same fixed pattern that LoadAttrDateTime expects, interpreted with
            // the current culture's separators.
            string text = ObjectSerializerConvert.ToString(dateTime);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Double属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Double值</returns>
        protected virtual double LoadAttrDouble(XmlNode parentNode, string attrName)
        {
            // This and the other numeric attribute readers pass the raw attribute text to a parse
            // call that has no default, so a missing attribute or unparsable text throws instead
            // of yielding zero.
            return ObjectSerializerConvert.ToDouble(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Double属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Double值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrDouble(XmlNode parentNode, string attrName, double value)
        {
            // Formatting here and parsing in LoadAttrDouble both use the current culture's number
            // format, for example a comma as the decimal separator under some cultures.
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Decimal属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Decimal值</returns>
        protected virtual decimal LoadAttrDecimal(XmlNode parentNode, string attrName)
        {
            return ObjectSerializerConvert.ToDecimal(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Decimal属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Decimal值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrDecimal(XmlNode parentNode, string attrName, decimal value)
        {
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Int属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Int值</returns>
        protected virtual int LoadAttrInt(XmlNode parentNode, string attrName)
        {
            return ObjectSerializerConvert.ToInt(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Int属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Int值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrInt(XmlNode parentNode, string attrName, int value)
        {
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Long属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Long值</returns>
        protected virtual long LoadAttrLong(XmlNode parentNode, string attrName)
        {
            return ObjectSerializerConvert.ToLong(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Long属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Long值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrLong(XmlNode parentNode, string attrName, long value)
        {
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取整数数组属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性节点名称</param>
        /// <returns>读取到的整数数组值</returns>
        protected virtual int[] LoadAttrIntArray(XmlNode parentNode, string attrName)
        {
            // The array is one comma-separated attribute, for example {1, 2, 3} becomes 1,2,3; a
            // null array is stored as the text null and read back as null.
            return ObjectSerializerConvert.ToIntArray(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入整数数组属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性节点名称</param>
        /// <param name="arr">待写入的整数数组值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrIntArray(XmlNode parentNode, string attrName, int[] arr)
        {
            string text = ObjectSerializerConvert.ToString(arr);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取枚举属性
        /// </summary>
        /// <typeparam name="T">枚举类型
        /// 约束T为结构体
        /// 【约束语句 where T : struct 在编译时有效，运行时无效】
        /// </typeparam>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性节点名称</param>
        /// <returns>读取到的枚举值</returns>
        protected virtual T LoadAttrEnum<T>(XmlNode parentNode, string attrName)
            where T : struct
        {
            // The text must be an enum member name with exact case or a number, as Enum.Parse
            // requires; a T that is not an enum makes Enum.Parse throw.
            return ObjectSerializerConvert.ToEnum<T>(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入枚举属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性节点名称</param>
        /// <param name="value">待写入的枚举值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrEnum(XmlNode parentNode, string attrName, Enum value)
        {
            // The enum is written through its ToString, which is a member name or, for a value
            // with no name, its number.
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Guid属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Guid值</returns>
        protected virtual Guid LoadAttrGuid(XmlNode parentNode, string attrName)
        {
            // The Guid is parsed with Guid.Parse and written in its default hyphenated 32-digit
            // form.
            return ObjectSerializerConvert.ToGuid(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Guid属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="guid">Guid值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrGuid(XmlNode parentNode, string attrName, Guid guid)
        {
            string text = ObjectSerializerConvert.ToString(guid);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Bool属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Bool值</returns>
        protected virtual bool LoadAttrBool(XmlNode parentNode, string attrName)
        {
            // bool.Parse accepts True or False in any letter case, matching the True or False text
            // SaveAttrBool writes.
            return ObjectSerializerConvert.ToBool(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Bool属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Bool值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrBool(XmlNode parentNode, string attrName, bool value)
        {
            // The attribute text is True or False.
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Float属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Float值</returns>
        protected virtual float LoadAttrFloat(XmlNode parentNode, string attrName)
        {
            return ObjectSerializerConvert.ToFloat(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Float属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Float值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrFloat(XmlNode parentNode, string attrName, float value)
        {
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Byte属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Byte值</returns>
        protected virtual byte LoadAttrByte(XmlNode parentNode, string attrName)
        {
            // byte.Parse accepts only 0 to 255; larger or negative text throws an
            // OverflowException.
            return ObjectSerializerConvert.ToByte(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Byte属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Byte值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrByte(XmlNode parentNode, string attrName, byte value)
        {
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取Uint属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的Uint值</returns>
        protected virtual uint LoadAttrUint(XmlNode parentNode, string attrName)
        {
            // Negative text is out of range for uint and throws an OverflowException instead of
            // wrapping.
            return ObjectSerializerConvert.ToUint(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入Uint属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="value">Uint值</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrUint(XmlNode parentNode, string attrName, uint value)
        {
            string text = ObjectSerializerConvert.ToString(value);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 读取基本类型属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <returns>读取到的基本类型</returns>
        protected virtual Type LoadAttrBasicType(XmlNode parentNode, string attrName)
        {
            // An absent or empty attribute gives null, a recognised name gives its CLR type
            // regardless of letter case, and any other text gives typeof(object).
            return ObjectSerializerConvert.StringToBasicType(LoadAttrString(parentNode, attrName));
        }

        /// <summary>
        /// 写入基本类型属性
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性名称</param>
        /// <param name="basicType">基本类型</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrBasicType(XmlNode parentNode, string attrName, Type basicType)
        {
            // Types outside the supported list are written as Object and a null type as an empty
            // string, so they come back through LoadAttrBasicType as typeof(object) and null.
            string text = ObjectSerializerConvert.BasicTypeToString(basicType);
            return SaveAttrString(parentNode, attrName, text);
        }

        /// <summary>
        /// 如果不存在名称为name的外部对象则返回null
        /// </summary>
        /// <param name="key">名称</param>
        /// <returns>对象,可能是null</returns>
        protected virtual object GetExternalObject(string key)
        {
            object value;
            // Values come from the dictionary filled by
            // ObjectSerializerContext.RegisterExternalObject; a stored null and a missing key both
            // return null.
            if (_context._externalObject.TryGetValue(key, out value))
                return value;
            return null;
        }

        #endregion

        #region 常用的字段

        /// <summary>
        /// 读取字符串
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">字符串的节点名称</param>
        /// <returns>载入的字符串</returns>
        protected virtual string LoadString(XmlNode parentNode, string name)
        {
            // The XmlNode indexer finds the first child element with this name; a missing element
            // gives null, while an existing empty element gives an empty string.
            XmlNode node = parentNode[name];
            return node != null ? node.InnerText : null;
        }

        /// <summary>
        /// 写入字符串
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="name">字符串的节点名称</param>
        /// <param name="text">待写入的字符串</param>
        /// <returns>字符串节点</returns>
        protected virtual XmlNode SaveString(XmlNode parentNode, string name, string text)
        {
            // A new element is appended on every call even if one with this name already exists,
            // so calling it twice leaves two elements and LoadString reads only the first.
            XmlNode node = CreateXmlNode(parentNode, name);
            node.InnerText = text;
            return node;
        }

        /// <summary>
        /// 读取字符串
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性节点名称</param>
        /// <returns>载入的字符串</returns>
        protected virtual string LoadAttrString(XmlNode parentNode, string attrName)
        {
            // Returns null when the attribute is absent, and the typed LoadAttr readers pass that
            // null straight to their parse calls.
            XmlAttribute attr = parentNode.Attributes[attrName];
            return attr != null ? attr.Value : null;
        }

        /// <summary>
        /// 写入字符串
        /// </summary>
        /// <param name="parentNode">Xml节点</param>
        /// <param name="attrName">属性节点名称</param>
        /// <param name="text">待写入的字符串</param>
        /// <returns>写入后的属性</returns>
        protected virtual XmlAttribute SaveAttrString(XmlNode parentNode, string attrName, string text)
        {
            // CreateXmlAttribute goes through XmlAttributeCollection.Append, which replaces an
            // attribute of the same name, so writing one attribute twice keeps only the last
            // value.
            XmlAttribute attr = CreateXmlAttribute(parentNode, attrName);
            attr.Value = text;
            return attr;
        }

        /// <summary>
        /// 保存引用
        /// </summary>
        /// <param name="value">被引用的对象</param>
        /// <param name="key">引用对象的Key</param>
        /// <returns>引用对象的Key</returns>
        protected virtual Guid SaveRef(object value, Guid key)
        {
            // 如果已经存在的则直接返回
            Guid existsKey;
            // An object already saved returns its first key and the key passed in is ignored, so
            // it is written once under RefCache however often it is referenced.
            if (this._context._refCache._refs.TryGetValue(value, out existsKey))
            {
                return existsKey;
            }

            // 新建RefNode节点
            XmlNode refNode = CreateXmlNode(this._context._refCacheRootNode, "RefNode");
            // The Id attribute holds the key in Guid string form, tying this RefNode to the key
            // the caller stores.
            XmlAttribute id = CreateXmlAttribute(refNode, "Id");
            id.Value = ObjectSerializerConvert.ToString(key);

            // 先加入缓存，引用对象再引用自身时直接得到key
            this._context._refCache._refs[value] = key;
            // The reverse map from key to object is filled in the same step, so both directions of
            // the cache agree before any nested serialization starts.
            this._context._refCache._keys[key] = value;

            // 序列化引用对象
            IObjectSerializer serializer = this._context._factory._typeDict[value.GetType()];
            // The object's own element sits inside the RefNode and is written by the serializer
            // registered for its runtime type, which may itself call SaveRef for nested
            // references.
            XmlNode node = CreateXmlNode(refNode, serializer.GetObjectName());
            serializer.Save(node, value);

            // Only the key goes back to the caller, which stores it where the reference appears;
            // the object's content lives under the RefCache root.
            return key; // 返回key
        }

        /// <summary>
        /// 加载引用
        /// </summary>
        /// <param name="key">已存储的Key</param>
        /// <returns>被引用的对象</returns>
        protected virtual object LoadRef(Guid key)
        {
            // The object is taken from the context's reference cache by key; the key must already
            // be there, otherwise a plain Exception is thrown.
            if (this._context._refCache.GetObject(key, out object value))
                return value;
            throw new Exception();
        }

        /// <summary>
        /// 写入对象
        /// </summary>
        /// <param name="parentNode">Xml父节点</param>
        /// <param name="value">待写入的对象</param>
        /// <returns>写入后的对象节点</returns>
        protected virtual XmlNode SaveObject(XmlNode parentNode, object value)
        {
            // A null value becomes an empty element named null, the name LoadObject checks for
            // first.
            if (value == null)
            {
                return CreateXmlNode(parentNode, "null");
            }
            else
            {
                // The serializer is chosen by the value's runtime type, and the element is
                // appended before Save fills it.
                IObjectSerializer serializer = this._context._factory._typeDict[value.GetType()];
                XmlNode node = CreateXmlNode(parentNode, serializer.GetObjectName());
                serializer.Save(node, value);
                return node;
            }
        }

        /// <summary>
        /// 读取对象
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <returns>读取到的对象</returns>
        protected virtual object LoadObject(XmlNode node)
        {
            // The element name alone decides how the node is read: null gives null, and any other
            // name must be a key in the factory's name table.
            if (node.Name.Equals("null"))
            {
                return null;
            }
            else
            {
                IObjectSerializer serializer = this._context._factory._nameDict[node.Name];
                return serializer.Load(node);
            }
        }

        /// <summary>
        /// 写入一个字符串数组到指定XML节点下的指定节点中
        /// </summary>
        /// <param name="parentNode">指定的XML节点</param>
        /// <param name="name">子节点名称</param>
        /// <param name="value">字符串数组</param>
        /// <returns>字符串数组对应的XML节点</returns>
        protected virtual XmlNode SaveStringArray(XmlNode parentNode, string name, string[] value)
        {
            // The count attribute records the array length, or -1 for a null array, so
            // LoadStringArray can tell null, empty and filled arrays apart; for example {a, null}
            // becomes count 2 with an item element holding a, followed by an empty null element.
            XmlNode arrayNode = CreateXmlNode(parentNode, name);

            XmlAttribute countAttr = CreateXmlAttribute(arrayNode, "count");
            if (value != null)
            {
                countAttr.Value = value.Length.ToString();
                foreach (string s in value)
                {
                    if (s != null)
                    {
                        CreateXmlNode(arrayNode, "item").InnerText = s;
                    }
                    else
                    {
                        CreateXmlNode(arrayNode, "null");
                    }
                }
            }
            else
            {
                countAttr.Value = (-1).ToString();
            }
            return arrayNode;
        }

        /// <summary>
        /// 读取一个字符串数组
        /// </summary>
        /// <param name="parentNode">字符串数组所在XML节点</param>
        /// <param name="name">字符串数组在XML中的名称</param>
        /// <returns>字符串数组</returns>
        protected virtual string[] LoadStringArray(XmlNode parentNode, string name)
        {
            // Reverses SaveStringArray: a negative count gives null, zero gives an empty array,
            // and otherwise each child node fills the next slot in order.
            XmlNode arrayNode = GetXmlNode(parentNode, name);
            XmlAttribute countAttr = GetXmlAttribute(arrayNode, "count");
            // A missing array element or count attribute, or count text that is not an integer,
            // makes this step throw.
            int count = int.Parse(countAttr.Value);

            if (count < 0)
            {
                return null;
            }
            else if (count == 0)
            {
                return new string[] { };
            }
            else
            {
                // The array size comes from count, not from the number of children: slots with no
                // matching child stay null, and more children than count run past the end and
                // throw.
                string[] values = new string[count];
                int index = 0;
                foreach (XmlNode itemNode in arrayNode.ChildNodes)
                {
                    // A child named null stores null; any other child, whatever its name,
                    // contributes its inner text.
                    if (itemNode.Name.Equals("null"))
                    {
                        values[index] = null;
                    }
                    else
                    {
                        values[index] = itemNode.InnerText;
                    }

                    index++;
                }
                return values;
            }
        }

        #endregion

        #region Xml节点的辅助函数

        /// <summary>
        /// 获取XmlNode
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="name">节点名称</param>
        /// <returns>XmlNode对象</returns>
        protected virtual XmlNode GetXmlNode(XmlNode parentNode, string name)
        {
            // Same first-child-by-name lookup as LoadString; returns null when no such element
            // exists.
            return parentNode[name];
        }

        /// <summary>
        /// 获取XmlAttribute
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="name">属性名称</param>
        /// <returns>XmlAttribute对象</returns>
        protected virtual XmlAttribute GetXmlAttribute(XmlNode node, string name)
        {
            // Returns null when the attribute is absent.
            return node.Attributes[name];
        }

        /// <summary>
        /// 创建XmlNode
        /// </summary>
        /// <param name="name">节点名称</param>
        /// <returns>XmlNode对象</returns>
        protected virtual XmlNode CreateXmlNode(string name)
        {
            // Elements belong to the context's Document, which only ObjectSerializerContext.Save
            // or Load set, so the creating helpers cannot run outside those calls.
            return this.GetSerializerContext().Document.CreateElement(name);
        }

        /// <summary>
        /// 创建XmlNode
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="name">节点名称</param>
        /// <returns>XmlNode对象</returns>
        protected virtual XmlNode CreateXmlNode(XmlNode parentNode, string name)
        {
            // The new element is appended as the last child of parentNode and returned.
            return parentNode.AppendChild(CreateXmlNode(name));
        }

        /// <summary>
        /// 获取或创建XmlNode
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="name">节点名称</param>
        /// <returns>XmlNode对象</returns>
        protected virtual XmlNode GetOrCreateXmlNode(XmlNode parentNode, string name)
        {
            // Reuses the first existing child with this name instead of appending a second one,
            // unlike CreateXmlNode.
            XmlNode node = parentNode[name];
            if (node == null)
            {
                node = CreateXmlNode(parentNode, name);
            }
            return node;
        }

        /// <summary>
        /// 创建XmlAttribute
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <returns>XmlAttribute对象</returns>
        protected virtual XmlAttribute CreateXmlAttribute(string name)
        {
            // Attributes come from the same context document as the elements, so they can be
            // attached to nodes it created.
            return this.GetSerializerContext().Document.CreateAttribute(name);
        }

        /// <summary>
        /// 创建XmlAttribute
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="name">属性名称</param>
        /// <returns>XmlAttribute对象</returns>
        protected virtual XmlAttribute CreateXmlAttribute(XmlNode node, string name)
        {
            // Any attribute with the same name already on the node is replaced, and the new
            // attribute is returned for its value to be set.
            return node.Attributes.Append(CreateXmlAttribute(name));
        }

        #endregion

        /// <summary>
        /// 处理加载前事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected virtual void OnLoadingEvent(SerializerNodeCancelEventArgs e)
        {
            // Handlers run synchronously in subscription order on the calling thread, and an
            // exception from any of them propagates out of Load or Save.
            if (LoadingEvent != null)
            {
                LoadingEvent(this, e);
            }
        }

        /// <summary>
        /// 处理加载后事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected virtual void OnLoadedEvent(SerializerObjectEventArgs e)
        {
            if (LoadedEvent != null)
            {
                LoadedEvent(this, e);
            }
        }

        /// <summary>
        /// 处理保存前事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected virtual void OnSavingEvent(SerializerObjectCancelEventArgs e)
        {
            // Runs before DoSave, so a handler can see and replace the value that will be written.
            if (SavingEvent != null)
            {
                SavingEvent(this, e);
            }
        }

        /// <summary>
        /// 处理保存后事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected virtual void OnSavedEvent(SerializerNodeEventArgs e)
        {
            if (SavedEvent != null)
            {
                SavedEvent(this, e);
            }
        }

        /// <summary>
        /// 事件：在加载前触发
        /// </summary>
        public event SerializerNodeCancelEventHandler LoadingEvent;

        /// <summary>
        /// 事件：在加载后触发
        /// </summary>
        public event SerializerObjectEventHandler LoadedEvent;

        /// <summary>
        /// 事件：在保存前触发
        /// </summary>
        public event SerializerObjectCancelEventHandler SavingEvent;

        /// <summary>
        /// 事件：在保存后触发
        /// </summary>
        public event SerializerNodeEventHandler SavedEvent;
    }
}
