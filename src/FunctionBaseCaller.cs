/*
 * Keeps a registry from upper-cased function names to static and instance function
 * implementations. The first read of Instance scans this assembly for concrete classes
 * implementing IStaticFunction or IInstanceFunction. It creates each class through its
 * parameterless constructor and registers it under every name it reports. Every later register,
 * unregister and lookup upper-cases the name first, so names match regardless of case. Registering
 * an existing name replaces the earlier entry. A single implementation may sit under several
 * names, but the GetAll methods return it once per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval
{
    using NORTANEX.Antlr4ExprEval.Interfaces;

    /// <summary>
    /// 函数基础调用器
    /// </summary>
    public class FunctionBaseCaller : IFunctionCaller
    {
        /// <summary>
        /// Cached registry; created on the first read of Instance.
        /// </summary>
        private static FunctionBaseCaller _instance;

        /// <summary>
        /// 获取单实例对象
        /// </summary>
        public static FunctionBaseCaller Instance
        {
            get
            {
                if (_instance == null)
                {
                    FunctionBaseCaller caller = new FunctionBaseCaller();
                    // Only types in this assembly are scanned. Activator.CreateInstance needs a
                    // parameterless constructor, and a class implementing both interfaces is
                    // instantiated twice, once for each dictionary.
                    Type[] types = typeof(FunctionBaseCaller).Assembly.GetTypes();
                    var staticFuncList = types.Where(t => t.IsAbstract == false && t.IsClass == true && typeof(IStaticFunction).IsAssignableFrom(t))
                        .Select(t => (IStaticFunction)Activator.CreateInstance(t));
                    foreach (var item in staticFuncList)
                    {
                        // A type whose FunctionNames is null is still instantiated but never
                        // registered.
                        if (item.FunctionNames != null)
                        {
                            foreach (string key in item.FunctionNames)
                            {
                                // Culture-sensitive ToUpper; "sum" and "Sum" both become "SUM".
                                // When two types claim the same name, the one enumerated later by
                                // GetTypes overwrites the other.
                                string funcName = key.ToUpper();
                                caller._staticFuncDict[funcName] = item;
                            }
                        }
                    }

                    var instanceFuncList = types.Where(t => t.IsAbstract == false && t.IsClass == true && typeof(IInstanceFunction).IsAssignableFrom(t))
                        .Select(t => (IInstanceFunction)Activator.CreateInstance(t));
                    foreach (var item in instanceFuncList)
                    {
                        if (item.FunctionNames != null)
                        {
                            foreach (string key in item.FunctionNames)
                            {
                                string funcName = key.ToUpper();
                                caller._instanceFuncDict[funcName] = item;
                            }
                        }
                    }
                    //填好后才发布，别的线程看不到半空的实例
                    _instance = caller;
                }
                return _instance;
            }
        }

        /// <summary>
        /// Keys are always upper-cased names; values may be shared by several keys.
        /// </summary>
        private Dictionary<string, IStaticFunction> _staticFuncDict = new Dictionary<string, IStaticFunction>();
        private Dictionary<string, IInstanceFunction> _instanceFuncDict = new Dictionary<string, IInstanceFunction>();
        /// <summary>
        /// 静态函数集合
        /// </summary>
        public IEnumerable<KeyValuePair<string, IStaticFunction>> StaticFuncCollection
        {
            get
            {
                // Lazy iterator over the live dictionary; registering or removing a function while
                // it is being enumerated makes Dictionary throw InvalidOperationException.
                foreach (KeyValuePair<string, IStaticFunction> item in _staticFuncDict)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// 动态函数集合
        /// </summary>
        public IEnumerable<KeyValuePair<string, IInstanceFunction>> InstanceFuncCollection
        {
            get
            {
                foreach (KeyValuePair<string, IInstanceFunction> item in _instanceFuncDict)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// 获取所有静态函数
        /// </summary>
        /// <returns></returns>
        public List<IStaticFunction> GetAllStaticFunctions()
        {
            List<IStaticFunction> list = new List<IStaticFunction>();
            foreach (KeyValuePair<string, IStaticFunction> item in _staticFuncDict)
            {
                // Deduplicates by runtime type, so a function registered as "MAX" and "MAXIMUM"
                // appears once; if two instances of one type are registered, only the first one
                // enumerated is kept.
                if (!list.Exists(t => t.GetType() == item.Value.GetType()))
                {
                    list.Add(item.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取所有动态函数
        /// </summary>
        /// <returns></returns>
        public List<IInstanceFunction> GetAllInstanceFunctions()
        {
            List<IInstanceFunction> list = new List<IInstanceFunction>();
            foreach (KeyValuePair<string, IInstanceFunction> item in _instanceFuncDict)
            {
                if (!list.Exists(t => t.GetType() == item.Value.GetType()))
                {
                    list.Add(item.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// 注册静态函数
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="function"></param>
        public virtual void RegisterStaticFunction(string funcName, IStaticFunction function)
        {
            // The name is upper-cased, so later lookups by any casing find this function; an
            // existing entry under the same name is replaced.
            string funName = funcName.ToUpper();
            _staticFuncDict[funName] = function;
        }

        /// <summary>
        /// 取消注册静态函数
        /// </summary>
        /// <param name="funcName">函数名称</param>
        /// <returns></returns>
        public virtual bool UnregisterStaticFunction(string funcName)
        {
            string funName = funcName.ToUpper();
            // Returns false when no function is registered under the upper-cased name.
            return _staticFuncDict.Remove(funName);
        }

        /// <summary>
        /// 清除静态函数注册
        /// </summary>
        /// <returns></returns>
        public virtual void ClearStaticFunction()
        {
            // Also removes the automatically discovered functions; the assembly scan runs only
            // while no instance is cached, so they are not restored.
            _staticFuncDict.Clear();
        }

        /// <summary>
        /// 注册动态函数
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="function"></param>
        public virtual void RegisterInstanceFunction(string funcName, IInstanceFunction function)
        {
            // Same replace-on-duplicate rule as static registration, kept in a separate
            // dictionary, so one name can exist as both a static and an instance function.
            string funName = funcName.ToUpper();
            _instanceFuncDict[funName] = function;
        }

        /// <summary>
        /// 注销动态函数
        /// </summary>
        /// <param name="funcName"></param>
        /// <returns></returns>
        public virtual bool UnregisterInstanceFunction(string funcName)
        {
            string funName = funcName.ToUpper();
            // Returns false when the upper-cased name is not registered.
            return _instanceFuncDict.Remove(funName);
        }

        /// <summary>
        /// 清空动态函数
        /// </summary>
        public virtual void ClearInstanceFunction()
        {
            // Clears only instance functions; static registrations stay.
            _instanceFuncDict.Clear();
        }

        /// <summary>
        /// 获取指定静态函数
        /// </summary>
        /// <param name="funName"></param>
        /// <returns></returns>
        public virtual IStaticFunction GetStaticFunction(string funName)
        {
            string funcName = funName.ToUpper();
            IStaticFunction function;
            // An unknown name returns null rather than throwing, so callers must check the result.
            if (_staticFuncDict.TryGetValue(funcName, out function))
            {
                return function;
            }
            return null;
        }

        /// <summary>
        /// 获取指定动态函数
        /// </summary>
        /// <param name="funcName"></param>
        /// <returns></returns>
        public virtual IInstanceFunction GetInstanceFunction(string funcName)
        {
            string funName = funcName.ToUpper();
            IInstanceFunction function;
            // Looks up the upper-cased name and returns null when it is unknown.
            if (_instanceFuncDict.TryGetValue(funName, out function))
            {
                return function;
            }
            return null;
        }
    }
}
