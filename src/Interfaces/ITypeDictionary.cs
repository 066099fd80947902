/*
 * Declares lookups of a Type by full or short name, along with registering and unregistering
 * types.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    using System;

    public interface ITypeDictionary
    {
        Type GetTypeByFullName(string typeFullName);
        Type GetTypeByName(string typeName);
        void Register(Type type);
        bool Unregister(Type type);
    }
}
