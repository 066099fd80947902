/*
 * Declares the contract for serializing objects to and from XML nodes with a shared
 * ObjectSerializerContext, along with the delegates for its events. Loading and saving each raise
 * one event whose arguments can cancel and one that follows.
 */
using System;
using System.Xml;

namespace NORTANEX.Antlr4ExprEval.Xml
{
    public delegate void SerializerNodeCancelEventHandler(object sender, SerializerNodeCancelEventArgs e);
    public delegate void SerializerObjectEventHandler(object sender, SerializerObjectEventArgs e);
    public delegate void SerializerObjectCancelEventHandler(object sender, SerializerObjectCancelEventArgs e);
    public delegate void SerializerNodeEventHandler(object sender, SerializerNodeEventArgs e);
    /// <summary>
    /// Unlike the other handlers, this one types its sender as ObjectSerializerRefCache rather than
    /// object.
    /// </summary>
    public delegate void SerializerRefCacheGetObjectEventHandler(ObjectSerializerRefCache sender, SerializerRefCacheGetObjectEventArgs e);

    public interface IObjectSerializer
    {
        event SerializerNodeCancelEventHandler LoadingEvent;
        event SerializerObjectEventHandler LoadedEvent;
        event SerializerObjectCancelEventHandler SavingEvent;
        event SerializerNodeEventHandler SavedEvent;

        /// <summary>
        /// Paired with SetSerializerContext so several serializers can share one context.
        /// </summary>
        ObjectSerializerContext GetSerializerContext();
        void SetSerializerContext(ObjectSerializerContext context);
        string GetObjectName();
        Type GetObjectType();
        /// <summary>
        /// One Load overload returns the object read from the node; the other takes the target
        /// value as an argument.
        /// </summary>
        object Load(XmlNode node);
        void Load(XmlNode node, object value);
        void Save(XmlNode node, object value);
    }
}
