namespace NORTANEX.Antlr4ExprEval.Description
{
    using System.Collections.Generic;

    using NORTANEX.Antlr4ExprEval.Interfaces;

    /// <summary>
    /// 函数描述的分组
    /// </summary>
    public enum DescriptionGroup
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 集合
        /// </summary>
        Gather = 1,
    }

    /// <summary>
    /// 函数一个重载的描述
    /// </summary>
    public class FunctionOverloadDescription
    {
        /// <summary>
        /// 被描述的函数
        /// </summary>
        public IFunction Function { get; set; }

        /// <summary>
        /// 所属的分组
        /// </summary>
        public List<DescriptionGroup> Groups { get; } = new List<DescriptionGroup>();

        /// <summary>
        /// 语法
        /// </summary>
        public string SyntaxDesc { get; set; }

        /// <summary>
        /// 函数说明
        /// </summary>
        public string FunctionDesc { get; set; }

        /// <summary>
        /// 参数说明
        /// </summary>
        public string ParamDesc { get; set; }
    }
}
