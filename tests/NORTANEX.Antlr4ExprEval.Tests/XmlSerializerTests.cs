/*
 * Saves a small object graph to XML and loads it back through a custom serializer for a tree type
 * whose Shared field may point to one object from several places. ItemSerializer writes Value as
 * an attribute, Children as a list and Shared as a GUID through SaveRef, then reads them in the
 * same order, resolving the GUID through LoadRef. Registering it with a factory gives a context;
 * the second test hooks its saving, loading and ref-cache events.
 */
using System.Xml;
using NORTANEX.Antlr4ExprEval.Xml;
using Xunit;

namespace NORTANEX.Antlr4ExprEval.Tests
{
    public class XmlSerializerTests
    {
        public class Item
        {
            public int Value;
            public List<Item> Children = new List<Item>();
            public Item Shared;
        }

        private class ItemSerializer : ObjectSerializerBase
        {
            public override Type GetObjectType()
            {
                return typeof(Item);
            }

            /// <summary>
            /// Creates the instance, then fills it through the overload below.
            /// </summary>
            protected override object DoLoad(XmlNode node)
            {
                Item item = new Item();
                DoLoad(node, item);
                return item;
            }

            protected override void DoLoad(XmlNode node, object value)
            {
                Item item = (Item)value;
                item.Value = LoadAttrInt(node, "Value");
                LoadList(node, "Children", item.Children);
                string shared = LoadAttrString(node, "Shared");
                // A missing Shared attribute means no reference; otherwise the GUID is resolved
                // through the reference cache.
                item.Shared = shared != null ? (Item)LoadRef(ObjectSerializerConvert.ToGuid(shared)) : null;
            }

            protected override void DoSave(XmlNode node, object value)
            {
                Item item = (Item)value;
                SaveAttrInt(node, "Value", item.Value);
                SaveList(node, "Children", item.Children);
                if (item.Shared != null)
                {
                    // SaveRef returns the id under which the object is cached; the tests expect
                    // repeated references to one object to share a single cache entry and id.
                    SaveAttrGuid(node, "Shared", SaveRef(item.Shared, Guid.NewGuid()));
                }
            }
        }

        private static ObjectSerializerContext NewContext(ItemSerializer serializer)
        {
            ObjectSerializerFactory factory = new ObjectSerializerFactory();
            factory.Register(serializer);
            return new ObjectSerializerContext(factory);
        }

        private static Item NewGraph()
        {
            Item shared = new Item { Value = 7 };
            Item root = new Item { Value = 1, Shared = shared };
            root.Children.Add(new Item { Value = 2, Shared = shared });
            root.Children.Add(new Item { Value = 3, Shared = shared });
            return root;
        }

        [Fact]
        public void GraphSavesToXmlAndLoadsBackWithSharedReferences()
        {
            ObjectSerializerContext context = NewContext(new ItemSerializer());
            XmlDocument document = context.Save(NewGraph());
            // Root and both children share one object, so RefCache holds one entry.
            Assert.Single(document.DocumentElement["RefCache"].ChildNodes);

            XmlDocument reread = new XmlDocument();
            // Rereading the XML text with a new context keeps saving-side objects out of the load.
            reread.LoadXml(document.OuterXml);
            Item loaded = Assert.IsType<Item>(NewContext(new ItemSerializer()).Load(reread));
            Assert.Equal(1, loaded.Value);
            Assert.Equal(new[] { 2, 3 }, loaded.Children.Select(t => t.Value));
            Assert.Equal(7, loaded.Shared.Value);
            // Shared references load as one instance, not copies.
            Assert.Same(loaded.Shared, loaded.Children[0].Shared);
            Assert.Same(loaded.Shared, loaded.Children[1].Shared);
            Assert.Null(context.Load(context.Save(null)));

            Item self = new Item { Value = 8 };
            self.Shared = self;
            XmlNode refCache = context.Save(new Item { Shared = self }).DocumentElement["RefCache"];
            // A self-referencing object is cached once, its Shared attribute carrying its own
            // cache Id.
            Assert.Equal(refCache.FirstChild.Attributes["Id"].Value, refCache.FirstChild.FirstChild.Attributes["Shared"].Value);
        }

        [Fact]
        public void CancellingHandlersAreHonoured()
        {
            ItemSerializer serializer = new ItemSerializer();
            ObjectSerializerContext context = NewContext(serializer);
            serializer.SavingEvent += (sender, e) => e.Cancel = ((Item)e.Value).Value == 3;
            XmlDocument document = context.Save(NewGraph());

            // Nodes without a Value attribute are cancelled; the test expects that to skip only
            // the child whose save was cancelled, which then loads as null.
            serializer.LoadingEvent += (sender, e) => e.Cancel = e.Node.Attributes["Value"] == null;
            Item loaded = (Item)context.Load(document);
            Assert.Equal(2, loaded.Children[0].Value);
            Assert.Null(loaded.Children[1]);
            RefLoader refLoader = new RefLoader(context);
            // A GUID absent from the cache throws unless a GetObjectEvent handler sets the object
            // and Success.
            Assert.Throws<Exception>(() => refLoader.LoadMissing());
            context.RefCache.GetObjectEvent += (sender, e) =>
            {
                e.Object = "external " + (e.Key != Guid.Empty);
                e.Success = true;
            };
            Assert.Equal("external True", refLoader.LoadMissing());
        }

        /// <summary>
        /// Attaches an existing context so the protected LoadRef can be called directly.
        /// </summary>
        private class RefLoader : ItemSerializer
        {
            public RefLoader(ObjectSerializerContext context)
            {
                SetSerializerContext(context);
            }

            public object LoadMissing()
            {
                return LoadRef(Guid.NewGuid());
            }
        }
    }
}
