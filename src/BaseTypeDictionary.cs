/*
 * Keeps two lookups from type names to System.Type objects, one keyed by the short Name and one by
 * the namespace-qualified FullName. Register writes into both, each Get method reads one and
 * returns null on a miss, and Unregister clears both. The shared Instance is created on first
 * access and seeded by RegisterDefault with numeric primitives, string, bool, the data table types
 * and static helper classes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval
{
    public class BaseTypeDictionary : ITypeDictionary
    {
        private Dictionary<string, System.Type> _typeNameDict = new Dictionary<string, System.Type>();
        private Dictionary<string, System.Type> _typeFullNameDict = new Dictionary<string, System.Type>();

        /// <summary>
        /// Created lazily by Instance, and RegisterDefault runs on the new object before it is
        /// returned, so the first caller already sees the default types.
        /// </summary>
        private static BaseTypeDictionary _instance;
        public static BaseTypeDictionary Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new BaseTypeDictionary();
                    _instance.RegisterDefault();
                }
                return _instance;
            }
        }


        public System.Type GetTypeByFullName(string typeFullName)
        {
            System.Type outValue;
            if(_typeFullNameDict.TryGetValue(typeFullName, out outValue) == true)
            {
                return outValue;
            }
            else
            {
                return null;
            }
        }

        public System.Type GetTypeByName(string typeName)
        {
            System.Type outValue;
            if(_typeNameDict.TryGetValue(typeName, out outValue) == true)
            {
                return outValue;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A type whose FullName has no '.' goes only into the short-name map. For typeof(int) the
        /// entries are "System.Int32" and "Int32". A later type with the same Name replaces the
        /// earlier one in the short-name map.
        /// </summary>
        public void Register(System.Type type)
        {
            if(type.FullName.Contains('.') == true)
            {
                _typeFullNameDict[type.FullName] = type;
            }
            _typeNameDict[type.Name] = type;
        }

        /// <summary>
        /// Returns true if the type was removed from either map. The short-name removal is keyed by
        /// Name alone, so it removes whatever type is currently stored under that name.
        /// </summary>
        public bool Unregister(System.Type type)
        {
            bool isRemove = false;
            if(_typeFullNameDict.ContainsKey(type.FullName) == true)
            {
                _typeFullNameDict.Remove(type.FullName);
                isRemove = true;
            }
            if(_typeNameDict.ContainsKey(type.Name) == true)
            {
                _typeNameDict.Remove(type.Name);
                isRemove = true;
            }
            return isRemove;
        }

        /// <summary>
        /// Every type listed has a namespace, so each lands in both maps. Calling this again just
        /// overwrites the same entries.
        /// </summary>
        public void RegisterDefault()
        {
            Register(typeof(int));
            Register(typeof(double));
            Register(typeof(long));
            Register(typeof(short));
            Register(typeof(float));
            Register(typeof(byte));
            Register(typeof(decimal));
            Register(typeof(ulong));
            Register(typeof(ushort));
            Register(typeof(sbyte));
            Register(typeof(uint));
            Register(typeof(bool));
            Register(typeof(string));
            Register(typeof(System.Type));
            Register(typeof(System.Data.DataRow));
            Register(typeof(System.Data.DataColumn));
            Register(typeof(System.Data.DataTable));
            Register(typeof(System.Convert));
            Register(typeof(System.Collections.IEnumerable));
            Register(typeof(System.Linq.Enumerable));
            Register(typeof(System.Text.Encoding));
            Register(typeof(System.Math));
            Register(typeof(DataTableUtil));
        }
    }
}
