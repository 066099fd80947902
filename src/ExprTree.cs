/*
 * Parses an expression string with the generated ANTLR lexer and parser, and rejects input the
 * parser could not handle or did not fully consume. It then flattens the parse tree into arrays of
 * type imports, declarations, expression contexts and rule nodes. It writes each node's position
 * in those arrays back into the node as a numeric code. Every rule node then gets an
 * initialization pass, followed by a separate post-processing pass, and each pass receives this
 * tree. External variables are picked out after both passes. Two trees count as equal when their
 * source texts are equal.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

namespace NORTANEX.Antlr4ExprEval
{
    using NORTANEX.Antlr4ExprEval.GenerateCode;
    using NORTANEX.Antlr4ExprEval.Interfaces;

    /// <summary>
    /// 表达式树
    /// </summary>
    public sealed class ExprTree
    {
        #region Field
        /// <summary>
        /// Raw source text; ToString returns it and the static Equals compares it.
        /// </summary>
        internal string _expression;
        internal ExprParser _parser;

        /// <summary>
        /// Set by InitAllRuleNodes to the last ExprContext found among the program's direct
        /// children.
        /// </summary>
        internal ExprParser.ProgramContext _program;
        internal ExprParser.TypeimportContext[] _typeImports;
        internal ExprParser.DeclareContext[] _declares;
        internal ExprParser.ExprContext _mainExprContext;
        internal ExprParser.ExprContext[] _exprContexts;
        /// <summary>
        /// Holds the program node first, then type imports, declarations and the main expression in
        /// source order, then nested expression contexts; a node's index here becomes its
        /// ContextCode.
        /// </summary>
        internal IRuleNodeContext[] _allRuleNodes;
        internal ExprParser.VariableContext[] _externalVariables;

        /// <summary>
        /// Subsets of _exprContexts that keep its order, so their per-kind codes follow the same
        /// sequence.
        /// </summary>
        internal ILambdaExprContext[] _lambdaExprContexts;
        internal ISimilarSqlExprContext[] _similarSqlExprContexts;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="expression"></param>
        /// <exception cref="System.Exception"></exception>
        public ExprTree(string expression)
        {
            try
            {
                _expression = expression;
                AntlrInputStream inputStream = new AntlrInputStream(_expression);
                ExprLexer lexer = new ExprLexer(inputStream);
                CommonTokenStream commonTokenStream = new CommonTokenStream(lexer);
                _parser = new ExprParser(commonTokenStream);
                // program() parses the whole token stream under the grammar's start rule.
                _program = _parser.program();
                // Lt(1) is the first token the parser did not consume; if parsing stopped early it
                // is not EOF, and its line, column and text locate the unparsed remainder.
                IToken nextToken = commonTokenStream.Lt(1);
                if (_program.exception != null || nextToken.Type != TokenConstants.Eof)
                {
                    throw new Exception(string.Format("在{0}行{1}列存在错误,文本为:{2},异常信息:{3}.",
                        nextToken.Line, nextToken.Column, nextToken.Text, "无法解析表达式!"));
                }
                // Must run before the numbering loops, because it fills every array they walk.
                InitAllRuleNodes();

                // Codes are per-kind positions, so one expression node can have ExprCode 2 but a
                // different ContextCode; for example, the second declaration gets DeclareCode 1.
                for (int index = 0; index < _declares.Length; index++)
                {
                    _declares[index].DeclareCode = index;
                }
                for (int index = 0; index < _exprContexts.Length; index++)
                {
                    _exprContexts[index].ExprCode = index;
                }
                for (int index = 0; index < _lambdaExprContexts.Length; index++)
                {
                    _lambdaExprContexts[index].LambdaExprCode = index;
                }
                for (int index = 0; index < _similarSqlExprContexts.Length; index++)
                {
                    _similarSqlExprContexts[index].SimilarSqlExprCode = index;
                }

                // Numbering and initialization share one loop, so when node i is initialized,
                // nodes after it still lack their ContextCode, though all per-kind codes are
                // already set.
                for (int index = 0; index < _allRuleNodes.Length; index++)
                {
                    IRuleNodeContext ruleNode = _allRuleNodes[index];
                    ruleNode.ContextCode = index;
                    ruleNode.InitializationProcessing(this);
                }

                // A separate pass, so that every node's PostProcessing sees all nodes already
                // initialized.
                for (int index = 0; index < _allRuleNodes.Length; index++)
                {
                    _allRuleNodes[index].PostProcessing(this);
                }

                // Runs after post-processing, so it relies on VeriableExprType values set by the
                // earlier passes; the result keeps the order of _exprContexts.
                _externalVariables = _exprContexts.Where(t => t is ExprParser.VariableContext)
                    .Cast<ExprParser.VariableContext>().Where(t => t.VeriableExprType == VeriableExprType.ExternalVariable).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression { get { return _expression; } }

        public ExprParser Parser { get { return _parser; } }

        public ExprParser.ProgramContext Program { get { return _program; } }

        /// <summary>
        /// 声明列表
        /// </summary>
        public ExprParser.DeclareContext[] Declares { get { return _declares; } }

        /// <summary>
        /// 获取表达式上下文列表
        /// </summary>
        public ExprParser.ExprContext[] ExprContexts { get { return _exprContexts; } }

        /// <summary>
        /// 外部变量
        /// </summary>
        public ExprParser.VariableContext[] ExternalVariables { get { return _externalVariables; } }

        /// <summary>
        /// 外部变量名称
        /// </summary>
        public IEnumerable<string> ExternalVariableNames { get { return _externalVariables.Select(t => t.VariableName); } }

        /// <summary>
        /// 额外数据
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 获取子孙表达式树中指定表达式树表达式中的所有表达式上下文
        /// </summary>
        /// <param name="ancestorExprContext"></param>
        /// <returns></returns>
        public IEnumerable<ExprParser.ExprContext> GetPosterityNoConstExprContexts(ExprParser.ExprContext ancestorExprContext)
        {
            // Scans every expression context, drops constant ones, and keeps those for which
            // IsAncestorExprContext returns true for the given context.
            return _exprContexts.Where(t=>!t.IsConstantExprContext&&t.IsAncestorExprContext(ancestorExprContext));
        }

        /// <summary>
        /// 初始化所有规则
        /// </summary>
        private void InitAllRuleNodes()
        {
            // Lists are filled in traversal order; their order decides every code assigned in the
            // constructor.
            List<ExprParser.TypeimportContext> typeImportList = new List<ExprParser.TypeimportContext>();
            List<ExprParser.DeclareContext> declareList = new List<ExprParser.DeclareContext>();
            List<ExprParser.ExprContext> exprContextList = new List<ExprParser.ExprContext>();
            List<IRuleNodeContext> allCodeList = new List<IRuleNodeContext>();

            // The program node goes first, so its ContextCode is 0.
            allCodeList.Add(_program);
            // Only direct children of the program are classified here; terminal tokens other than
            // error nodes are ignored.
            foreach (IParseTree tree in _program.children)
            {
                // An error node means the parser inserted or skipped a token during recovery, so
                // the whole expression is rejected with that token's position.
                if (tree is ErrorNodeImpl)
                {
                    ErrorNodeImpl error = (ErrorNodeImpl)tree;
                    throw new Exception(string.Format("在{0}行{1}列存在错误,文本为:{2},异常信息:{3}.",
                        error.Symbol.Line, error.Symbol.Column, error.GetText(), "无法解析表达式!"));
                }

                if (tree is ParserRuleContext)
                {
                    ParserRuleContext ruleNode = (ParserRuleContext)tree;
                    // A rule context carries an exception when the parser recovered inside it;
                    // this is reported with the rule's type and start position.
                    if (ruleNode.exception != null)
                    {
                        throw new Exception(string.Format("类型:{0}在{1}行{2}列出现异常,文本为:{3},异常信息为:{4}",
                            ruleNode.GetType(), ruleNode.start.Line, ruleNode.start.Column, ruleNode.GetText(), ruleNode.exception.Message));
                    }

                    if (ruleNode is ExprParser.TypeimportContext)
                    {
                        ExprParser.TypeimportContext typeImport = (ExprParser.TypeimportContext)ruleNode;
                        typeImportList.Add(typeImport);
                        allCodeList.Add(typeImport);
                    }
                    else if (ruleNode is ExprParser.DeclareContext)
                    {
                        ExprParser.DeclareContext declare = (ExprParser.DeclareContext)ruleNode;
                        declareList.Add(declare);
                        allCodeList.Add(declare);
                    }
                    else if (ruleNode is ExprParser.ExprContext)
                    {
                        ExprParser.ExprContext expr = (ExprParser.ExprContext)ruleNode;
                        // Overwritten for each expression child, so with several the last one
                        // becomes the main expression.
                        _mainExprContext = expr;
                        exprContextList.Add(expr);
                        allCodeList.Add(expr);
                    }
                }
            }
            // Descent order is the main expression, then each declaration, then each type import;
            // nested expressions of the main expression therefore come first in _exprContexts.
            InitAllRuleNodes(_mainExprContext.children, exprContextList, allCodeList);
            foreach (ExprParser.DeclareContext declare in declareList)
            {
                InitAllRuleNodes(declare.children, exprContextList, allCodeList);
            }

            foreach (ExprParser.TypeimportContext typeImport in typeImportList)
            {
                InitAllRuleNodes(typeImport.children, exprContextList, allCodeList);
            }


            _typeImports = typeImportList.ToArray();
            _declares = declareList.ToArray();
            _exprContexts = exprContextList.ToArray();
            _lambdaExprContexts = _exprContexts.Where(t => t is ILambdaExprContext).Cast<ILambdaExprContext>().ToArray();
            _similarSqlExprContexts = _exprContexts.Where(t => t is ISimilarSqlExprContext).Cast<ISimilarSqlExprContext>().ToArray();
            _allRuleNodes = allCodeList.ToArray();
        }

        /// <summary>
        /// 初始化所有规则
        /// </summary>
        private void InitAllRuleNodes(IList<IParseTree> childList, List<ExprParser.ExprContext> exprContextList, List<IRuleNodeContext> allRuleNodeList)
        {
            // Pre-order, depth-first: a parent expression is listed before its nested expressions.
            // Only ExprContext children are descended into; any other rule context and its whole
            // subtree are skipped.
            foreach (var child in childList)
            {
                if (child is ErrorNodeImpl)
                {
                    ErrorNodeImpl error = (ErrorNodeImpl)child;
                    throw new Exception(string.Format("在{0}行{1}列存在错误,文本为:{2},异常信息:{3}.",
                        error.Symbol.Line, error.Symbol.Column, error.GetText(), "无法解析表达式!"));
                }

                if (child is ParserRuleContext)
                {
                    ParserRuleContext ruleNode = (ParserRuleContext)child;
                    if (ruleNode.exception != null)
                    {
                        throw new Exception(string.Format("类型:{0}在{1}行{2}列出现异常,文本为:{3},异常信息为:{4}",
                            ruleNode.GetType(), ruleNode.start.Line, ruleNode.start.Column, ruleNode.GetText(), ruleNode.exception.Message));
                    }

                    if (ruleNode is ExprParser.ExprContext)
                    {
                        ExprParser.ExprContext expr = (ExprParser.ExprContext)ruleNode;
                        exprContextList.Add(expr);
                        allRuleNodeList.Add(expr);
                        InitAllRuleNodes(expr.children, exprContextList, allRuleNodeList);
                    }
                }
            }
        }

        /// <summary>
        /// 获取表达式中所有节点
        /// </summary>
        /// <param name="root">表达式根节点</param>
        /// <returns></returns>
        public List<IParseTree> GetAllParseTree(IParseTree root)
        {
            // Pre-order list that includes terminal tokens; for a root with children a (having
            // child c) and b the result is root, a, c, b.
            List<IParseTree> list = new List<IParseTree>();
            list.Add(root);
            RecursionGetAllParseTree(root, list);
            return list;
        }

        private void RecursionGetAllParseTree(IParseTree parent, List<IParseTree> list)
        {
            int count = parent.ChildCount;
            for (int index = 0; index < count; index++)
            {
                IParseTree child = parent.GetChild(index);
                list.Add(child);
                RecursionGetAllParseTree(child, list);
            }
        }

        /// <summary>
        /// 获取树形结构
        /// </summary>
        /// <returns></returns>
        public string ToStringTree()
        {
            // Passing the parser lets ANTLR print rule names instead of rule indices in the
            // LISP-style tree.
            return _program.ToStringTree(_parser);
        }

        public override string ToString()
        {
            return _expression;
        }

        #region Static Method
        /// <summary>
        /// 指示两个表达式树是否相等
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool Equals(ExprTree left, ExprTree right)
        {
            // Both null counts as equal; exactly one null counts as unequal.
            if (left == null && right == null)
            {
                return true;
            }

            if ((left == null && right != null) || (left != null && right == null))
            {
                return false;
            }

            // Ordinal text comparison, so "a+b" and "a + b" give unequal trees even if they parse
            // alike.
            return string.Equals(left._expression, right._expression);
        }
        #endregion
    }
}
