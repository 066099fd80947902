using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public partial class ExprParser : Parser {
	public static readonly string[] ruleNames = {
		"program", "typeimport", "declare", "expr"
	};

	private static readonly string[] _LiteralNames = {
		null, "'!'", "'~'", "'='", "'*'", "'/'", "'+'", "'-'", "'%'", "'=='", 
		"'!='", "'<>'", "'>='", "'<='", "'>'", "'<'", "'&&'", "'||'", "'<<'", 
		"'>>'", "'&'", "'|'", "'^'", "'('", "')'", "'['", "']'", "'.'", "';'", 
		"'@'", "','", "':'", "'?'", "'??'", "'->'", "'+>'", "'=>'", null, null, 
		null, null, null, "'as'", "'if'", "'else'", "'switch'", "'case'", "'break'", 
		"'default'", "'and'", "'or'", "'select'", "'from'", "'where'", "'groupby'", 
		"'import'", "'typeof'"
	};
	private static readonly string[] _SymbolicNames = {
		null, "NOT", "BITWISE_NEGATION", "ASSIGNMENT", "MUL", "DIV", "ADD", "SUB", 
		"MOD", "EQUAL", "NOT_EQUAL", "NOT_EQUAL_EX", "LARGE_EQUAL", "SMALL_EQUAL", 
		"LARGE", "SMALL", "AND", "OR", "LEFT_MOVE", "RIGHT_MOVE", "BITWISE_AND", 
		"BITWISE_OR", "BITWISE_XOR", "LEFT_PARENTHESIS", "RIGHT_PARENTHESIS", 
		"LEFT_SQUARE_BRACKET", "RIGHT_SQUARE_BRACKET", "DOT", "SEMICOLON", "AT", 
		"COMMA", "COLON", "QUESTION_MARK", "NULL_COALESCING", "REF_INSTANCE", 
		"REF_STATIC", "LAMBDA", "NUMBER", "BINARY_NUMBER", "OCTAL_NUMBER", "HEXADECIMAL_NUMBER", 
		"STRING", "AS", "IF", "ELSE", "SWITCH", "CASE", "BREAK", "DEFAULT", "AND_EX", 
		"OR_EX", "SELECT", "FROM", "WHERE", "GROUPBY", "IMPORT", "TYPEOF", "ID", 
		"TABLE_COLUMN", "TABLE_ALL_COLUMN", "TABLE_RANGE_COLUMN", "LINE_COMMENT", 
		"COMMENT", "WS"
	};
	public static readonly IVocabulary DefaultVocabulary = new Vocabulary(_LiteralNames, _SymbolicNames);

	[Obsolete("Use Vocabulary instead.")]
	public static readonly string[] tokenNames = GenerateTokenNames(DefaultVocabulary, _SymbolicNames.Length);

	public static readonly string _serializedATN = "";
	public static readonly ATN _ATN = new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}

}
