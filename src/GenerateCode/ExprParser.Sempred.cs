/*
 * Answers the parser's semantic-predicate queries, sending rule 3's predicates to expr_sempred,
 * which gates each left-recursive operator alternative of expr by precedence.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
public partial class ExprParser : Parser {
	public override bool Sempred(RuleContext _localctx, int ruleIndex, int predIndex) {
		switch (ruleIndex) {
		// Only rule 3 (expr) has predicates here; any other rule index falls through.
		case 3: return expr_sempred((ExprContext)_localctx, predIndex);
		}
		// Unknown rules carry no predicate, so they never block a parse path.
		return true;
	}
	private bool expr_sempred(ExprContext _localctx, int predIndex) {
		switch (predIndex) {
		// Precpred(_ctx, 26) passes only when 26 is at least the precedence expr was entered with.
		case 0: return Precpred(_ctx, 26);
		case 1: return Precpred(_ctx, 25);
		case 2: return Precpred(_ctx, 24);
		case 3: return Precpred(_ctx, 23);
		case 4: return Precpred(_ctx, 22);
		case 5: return Precpred(_ctx, 21);
		case 6: return Precpred(_ctx, 20);
		case 7: return Precpred(_ctx, 19);
		case 8: return Precpred(_ctx, 18);
		case 9: return Precpred(_ctx, 17);
		case 10: return Precpred(_ctx, 16);
		case 11: return Precpred(_ctx, 15);
		case 12: return Precpred(_ctx, 31);
		case 13: return Precpred(_ctx, 30);
		case 14: return Precpred(_ctx, 29);
		case 15: return Precpred(_ctx, 28);
		case 16: return Precpred(_ctx, 27);
		}
		// Unlisted predicate indices impose no restriction.
		return true;
	}
}
}
