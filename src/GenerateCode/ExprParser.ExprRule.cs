#pragma warning disable 0168

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
    using Antlr4.Runtime;
    using Antlr4.Runtime.Atn;
    using Antlr4.Runtime.Misc;
    using Antlr4.Runtime.Tree;
    using DFA = Antlr4.Runtime.Dfa.DFA;

	public partial class ExprParser : Parser {

		/// <summary>
		/// _p is the lowest operator level this call may absorb in its suffix loop. A top-level
		/// call passes 0, so every suffix operator can be taken; nested calls pass higher values so
		/// that an outer loop keeps the operators that bind more loosely.
		/// </summary>
		private ExprContext expr(int _p) {
			// The parent context and state are saved because each suffix wrap builds a new
			// ExprContext from them, so the growing node stays attached under the same parent.
			ParserRuleContext _parentctx = _ctx;
			int _parentState = State;
			ExprContext _localctx = new ExprContext(_ctx, _parentState);
			// Rule start state that PushNewRecursionContext needs when it re-parents the left
			// operand. It must match the value given to EnterRecursionRule.
			int _startState = 6;
			// Pushes _p onto the precedence stack. Every Precpred call below compares against it,
			// and UnrollRecursionContexts pops it again.
			EnterRecursionRule(_localctx, 6, RULE_expr, _p);
			int _la;
			try {
				int _alt;
				EnterOuterAlt(_localctx, 1);
				{
				// The State assignments record the current grammar position so that error
				// reporting and prediction know where the parser is.
				State = 332;
				_errHandler.Sync(this);
				// Decision 53 chooses among the 15 leading forms, looking ahead as far as needed.
				// For example, "(x) => x" and "(x)" both start with LEFT_PARENTHESIS, and only the
				// LAMBDA after the closing parenthesis selects case 8 instead of case 11.
				switch ( Interpreter.AdaptivePredict(_input,53,_ctx) ) {
				case 1:
					{
					// The plain context is replaced by a labelled subclass built from it. Setting
					// _ctx to the new node makes children matched below attach to it.
					_localctx = new PerUnaryContext(_localctx);
					_ctx = _localctx;
					// The operator token is captured before it is checked. If the check fails, it
					// is replaced by whatever token RecoverInline returns.
					State = 36; ((PerUnaryContext)_localctx).operate = _input.Lt(1);
					_la = _input.La(1);
					// Set test on the lookahead token type. (_la & ~0x3f) == 0 keeps only types 0
					// to 63, and only then is bit _la of the mask tested. The range guard matters:
					// for type 70, C# shifts 1L by 70 & 63 = 6, which would wrongly test bit 6.
					if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 198L) != 0)) ) {
						((PerUnaryContext)_localctx).operate = _errHandler.RecoverInline(this);
					}
					else {
						// Consuming EOF sets matchedEOF so the runtime knows end of input was
						// matched explicitly.
						if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
						_errHandler.ReportMatch(this);
						Consume();
					}
					State = 37;
					// Argument 32 is above every suffix level (31 at most), so the operand's own
					// loop takes no suffix operator. "-a.b" therefore parses as (-a).b, with .b
					// added by this call's loop afterwards.
					expr(32);
					}
					break;
				// switch expr, then zero or more "CASE expr COLON expr BREAK" arms, then a
				// required "DEFAULT COLON expr BREAK" arm.
				case 2:
					{
					_localctx = new SwitchConditionalBranchContext(_localctx);
					_ctx = _localctx;
					State = 38; Match(SWITCH);
					State = 39; expr(0);
					State = 48;
					_errHandler.Sync(this);
					_la = _input.La(1);
					// One token of lookahead is enough here: the arms continue exactly while the
					// next token is CASE.
					while (_la==CASE) {
						{
						{
						State = 40;
						Match(CASE);
						State = 41; expr(0);
						State = 42; Match(COLON);
						State = 43; expr(0);
						State = 44; Match(BREAK);
						}
						}
						State = 50;
						_errHandler.Sync(this);
						_la = _input.La(1);
					}
					State = 51; Match(DEFAULT);
					State = 52; Match(COLON);
					State = 53; expr(0);
					State = 54; Match(BREAK);
					}
					break;
				case 3:
					{
					// IF takes two expressions back to back, the condition and the then-branch,
					// with no separator between them.
					_localctx = new IfElseConditionalBranchContext(_localctx);
					_ctx = _localctx;
					State = 56; Match(IF);
					State = 57; expr(0);
					State = 58; expr(0);
					State = 66;
					_errHandler.Sync(this);
					// Decision 4 needs more than one token because ELSE can start either another
					// "ELSE IF" arm (alt 1) or the final plain ELSE (alt 2).
					_alt = Interpreter.AdaptivePredict(_input,4,_ctx);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
						if ( _alt==1 ) {
							{
							{
							State = 59; Match(ELSE);
							State = 60; Match(IF);
							State = 61; expr(0);
							State = 62; expr(0);
							}
							} 
						}
						State = 68;
						_errHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(_input,4,_ctx);
					}
					State = 69; Match(ELSE);
					// Level 13 is below every suffix level (15 and up), so the final else-branch
					// absorbs all trailing operators. In "if c x else y + z", the else-branch is y
					// + z.
					State = 70; expr(13);
					}
					break;
				case 4:
					{
					_localctx = new SingleTableQueryContext(_localctx);
					_ctx = _localctx;
					State = 72; Match(SELECT);
					State = 94;
					_errHandler.Sync(this);
					// Four kinds of select item: expr with optional AS ID then optional AT expr;
					// the same with AT before AS; TABLE_ALL_COLUMN; or TABLE_RANGE_COLUMN followed
					// by expr. Prediction picks between cases 1 and 2, which read the same when
					// neither clause appears.
					switch ( Interpreter.AdaptivePredict(_input,9,_ctx) ) {
					case 1:
						{
						State = 73; expr(0);
						State = 76;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AS) {
							{
							State = 74; Match(AS);
							State = 75; Match(ID);
							}
						}

						State = 80;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AT) {
							{
							State = 78; Match(AT);
							State = 79; expr(0);
							}
						}

						}
						break;
					case 2:
						{
						State = 82; expr(0);
						State = 85;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AT) {
							{
							State = 83; Match(AT);
							State = 84; expr(0);
							}
						}

						State = 89;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AS) {
							{
							State = 87; Match(AS);
							State = 88; Match(ID);
							}
						}

						}
						break;
					case 3:
						{
						State = 91; Match(TABLE_ALL_COLUMN);
						}
						break;
					case 4:
						{
						State = 92; Match(TABLE_RANGE_COLUMN);
						State = 93; expr(0);
						}
						break;
					}
					State = 122;
					_errHandler.Sync(this);
					// The loop continues while prediction sees a comma followed by another item
					// (alt 1). A comma followed by FROM ends the loop and is matched as the
					// optional trailing comma below.
					_alt = Interpreter.AdaptivePredict(_input,15,_ctx);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
						if ( _alt==1 ) {
							{
							{
							State = 96; Match(COMMA);
							State = 118;
							_errHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(_input,14,_ctx) ) {
							case 1:
								{
								State = 97; expr(0);
								State = 100;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AS) {
									{
									State = 98; Match(AS);
									State = 99; Match(ID);
									}
								}

								State = 104;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AT) {
									{
									State = 102; Match(AT);
									State = 103; expr(0);
									}
								}

								}
								break;
							case 2:
								{
								State = 106; expr(0);
								State = 109;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AT) {
									{
									State = 107; Match(AT);
									State = 108; expr(0);
									}
								}

								State = 113;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AS) {
									{
									State = 111; Match(AS);
									State = 112; Match(ID);
									}
								}

								}
								break;
							case 3:
								{
								State = 115; Match(TABLE_ALL_COLUMN);
								}
								break;
							case 4:
								{
								State = 116; Match(TABLE_RANGE_COLUMN);
								State = 117; expr(0);
								}
								break;
							}
							}
							} 
						}
						State = 124;
						_errHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(_input,15,_ctx);
					}
					State = 126;
					_errHandler.Sync(this);
					_la = _input.La(1);
					// A single lookahead check is enough here, because only a comma right before
					// FROM can reach this point.
					if (_la==COMMA) {
						{
						State = 125; Match(COMMA);
						}
					}

					State = 128; Match(FROM);
					State = 129; expr(0);
					State = 132;
					_errHandler.Sync(this);
					// WHERE is optional. Decision 17 decides whether a WHERE after the source
					// belongs to this query.
					switch ( Interpreter.AdaptivePredict(_input,17,_ctx) ) {
					case 1:
						{
						State = 130; Match(WHERE);
						State = 131; expr(0);
						}
						break;
					}
					}
					break;
				case 5:
					{
					// Join query: the same select list and FROM, then at least one extra
					// comma-separated source, then a required WHERE followed by comma-separated
					// conditions.
					_localctx = new JoinTableQueryContext(_localctx);
					_ctx = _localctx;
					State = 134; Match(SELECT);
					State = 156;
					_errHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(_input,22,_ctx) ) {
					case 1:
						{
						State = 135; expr(0);
						State = 138;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AS) {
							{
							State = 136; Match(AS);
							State = 137; Match(ID);
							}
						}

						State = 142;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AT) {
							{
							State = 140; Match(AT);
							State = 141; expr(0);
							}
						}

						}
						break;
					case 2:
						{
						State = 144; expr(0);
						State = 147;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AT) {
							{
							State = 145; Match(AT);
							State = 146; expr(0);
							}
						}

						State = 151;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AS) {
							{
							State = 149; Match(AS);
							State = 150; Match(ID);
							}
						}

						}
						break;
					case 3:
						{
						State = 153; Match(TABLE_ALL_COLUMN);
						}
						break;
					case 4:
						{
						State = 154; Match(TABLE_RANGE_COLUMN);
						State = 155; expr(0);
						}
						break;
					}
					State = 184;
					_errHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,28,_ctx);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
						if ( _alt==1 ) {
							{
							{
							State = 158; Match(COMMA);
							State = 180;
							_errHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(_input,27,_ctx) ) {
							case 1:
								{
								State = 159; expr(0);
								State = 162;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AS) {
									{
									State = 160; Match(AS);
									State = 161; Match(ID);
									}
								}

								State = 166;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AT) {
									{
									State = 164; Match(AT);
									State = 165; expr(0);
									}
								}

								}
								break;
							case 2:
								{
								State = 168; expr(0);
								State = 171;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AT) {
									{
									State = 169; Match(AT);
									State = 170; expr(0);
									}
								}

								State = 175;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AS) {
									{
									State = 173; Match(AS);
									State = 174; Match(ID);
									}
								}

								}
								break;
							case 3:
								{
								State = 177; Match(TABLE_ALL_COLUMN);
								}
								break;
							case 4:
								{
								State = 178; Match(TABLE_RANGE_COLUMN);
								State = 179; expr(0);
								}
								break;
							}
							}
							} 
						}
						State = 186;
						_errHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(_input,28,_ctx);
					}
					State = 188;
					_errHandler.Sync(this);
					_la = _input.La(1);
					if (_la==COMMA) {
						{
						State = 187; Match(COMMA);
						}
					}

					State = 190; Match(FROM);
					State = 191; expr(0);
					State = 194;
					_errHandler.Sync(this);
					// Starting _alt at 1 forces the first iteration, so at least one "COMMA expr"
					// source is required after FROM. Any other value would reach the default
					// branch and throw NoViableAltException.
					_alt = 1;
					do {
						switch (_alt) {
						case 1:
							{
							{
							State = 192; Match(COMMA);
							State = 193; expr(0);
							}
							}
							break;
						default:
							throw new NoViableAltException(this);
						}
						State = 196;
						_errHandler.Sync(this);
						// Decision 30 keeps looping while another comma-plus-expression source
						// follows. A comma before WHERE is left for the optional trailing-comma
						// check.
						_alt = Interpreter.AdaptivePredict(_input,30,_ctx);
					} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber );
					State = 199;
					_errHandler.Sync(this);
					_la = _input.La(1);
					if (_la==COMMA) {
						{
						State = 198; Match(COMMA);
						}
					}

					State = 201; Match(WHERE);
					State = 202; expr(0);
					State = 207;
					_errHandler.Sync(this);
					// Comma-separated conditions after WHERE are collected while decision 32
					// predicts another one.
					_alt = Interpreter.AdaptivePredict(_input,32,_ctx);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
						if ( _alt==1 ) {
							{
							{
							State = 203; Match(COMMA);
							State = 204; expr(0);
							}
							} 
						}
						State = 209;
						_errHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(_input,32,_ctx);
					}
					State = 211;
					_errHandler.Sync(this);
					// The final comma here ends the alternative, so whether it belongs to this
					// query depends on what follows the whole expression. That is why prediction
					// is used instead of a single-token check.
					switch ( Interpreter.AdaptivePredict(_input,33,_ctx) ) {
					case 1:
						{
						State = 210; Match(COMMA);
						}
						break;
					}
					}
					break;
				case 6:
					{
					// Grouped query: select list, FROM expr, then GROUPBY followed by one or more
					// single tokens (not expressions), comma-separated, with an optional trailing
					// comma.
					_localctx = new SingleTableGroupContext(_localctx);
					_ctx = _localctx;
					State = 213; Match(SELECT);
					State = 235;
					_errHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(_input,38,_ctx) ) {
					case 1:
						{
						State = 214; expr(0);
						State = 217;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AS) {
							{
							State = 215; Match(AS);
							State = 216; Match(ID);
							}
						}

						State = 221;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AT) {
							{
							State = 219; Match(AT);
							State = 220; expr(0);
							}
						}

						}
						break;
					case 2:
						{
						State = 223; expr(0);
						State = 226;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AT) {
							{
							State = 224; Match(AT);
							State = 225; expr(0);
							}
						}

						State = 230;
						_errHandler.Sync(this);
						_la = _input.La(1);
						if (_la==AS) {
							{
							State = 228; Match(AS);
							State = 229; Match(ID);
							}
						}

						}
						break;
					case 3:
						{
						State = 232; Match(TABLE_ALL_COLUMN);
						}
						break;
					case 4:
						{
						State = 233; Match(TABLE_RANGE_COLUMN);
						State = 234; expr(0);
						}
						break;
					}
					State = 263;
					_errHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,44,_ctx);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
						if ( _alt==1 ) {
							{
							{
							State = 237; Match(COMMA);
							State = 259;
							_errHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(_input,43,_ctx) ) {
							case 1:
								{
								State = 238; expr(0);
								State = 241;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AS) {
									{
									State = 239; Match(AS);
									State = 240; Match(ID);
									}
								}

								State = 245;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AT) {
									{
									State = 243; Match(AT);
									State = 244; expr(0);
									}
								}

								}
								break;
							case 2:
								{
								State = 247; expr(0);
								State = 250;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AT) {
									{
									State = 248; Match(AT);
									State = 249; expr(0);
									}
								}

								State = 254;
								_errHandler.Sync(this);
								_la = _input.La(1);
								if (_la==AS) {
									{
									State = 252; Match(AS);
									State = 253; Match(ID);
									}
								}

								}
								break;
							case 3:
								{
								State = 256; Match(TABLE_ALL_COLUMN);
								}
								break;
							case 4:
								{
								State = 257; Match(TABLE_RANGE_COLUMN);
								State = 258; expr(0);
								}
								break;
							}
							}
							} 
						}
						State = 265;
						_errHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(_input,44,_ctx);
					}
					State = 267;
					_errHandler.Sync(this);
					_la = _input.La(1);
					if (_la==COMMA) {
						{
						State = 266; Match(COMMA);
						}
					}

					State = 269; Match(FROM);
					State = 270; expr(0);
					State = 271; Match(GROUPBY);
					State = 272;
					_la = _input.La(1);
					// Each group key must be one token from this mask's set, tested the same way
					// as the mask at the prefix operator. On failure the token returned by
					// RecoverInline is not stored anywhere.
					if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 144117249660157952L) != 0)) ) {
					_errHandler.RecoverInline(this);
					}
					else {
						if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
						_errHandler.ReportMatch(this);
						Consume();
					}
					State = 277;
					_errHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,46,_ctx);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
						if ( _alt==1 ) {
							{
							{
							State = 273; Match(COMMA);
							State = 274;
							_la = _input.La(1);
							if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 144117249660157952L) != 0)) ) {
							_errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							}
							} 
						}
						State = 279;
						_errHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(_input,46,_ctx);
					}
					State = 281;
					_errHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(_input,47,_ctx) ) {
					case 1:
						{
						State = 280; Match(COMMA);
						}
						break;
					}
					}
					break;
				case 7:
					{
					// ID LAMBDA body. Level 9 is below every suffix level, so the body takes every
					// trailing operator.
					_localctx = new SingleLambdaContext(_localctx);
					_ctx = _localctx;
					State = 283; Match(ID);
					State = 284; Match(LAMBDA);
					State = 285; expr(9);
					}
					break;
				case 8:
					{
					// Parenthesised parameter list of zero or more comma-separated IDs, then
					// LAMBDA and a body parsed at level 8, which likewise takes all trailing
					// operators.
					_localctx = new MultiLambdaContext(_localctx);
					_ctx = _localctx;
					State = 286; Match(LEFT_PARENTHESIS);
					State = 295;
					_errHandler.Sync(this);
					_la = _input.La(1);
					if (_la==ID) {
						{
						State = 287; Match(ID);
						State = 292;
						_errHandler.Sync(this);
						_la = _input.La(1);
						while (_la==COMMA) {
							{
							{
							State = 288; Match(COMMA);
							State = 289; Match(ID);
							}
							}
							State = 294;
							_errHandler.Sync(this);
							_la = _input.La(1);
						}
						}
					}

					State = 297; Match(RIGHT_PARENTHESIS);
					State = 298; Match(LAMBDA);
					State = 299; expr(8);
					}
					break;
				case 9:
					{
					// typeof with a dotted name such as typeof(A.B.C): one ID, then any number of
					// "DOT ID" pairs, read one token at a time.
					_localctx = new TypeOfContext(_localctx);
					_ctx = _localctx;
					State = 300; Match(TYPEOF);
					State = 301; Match(LEFT_PARENTHESIS);
					State = 302; Match(ID);
					State = 307;
					_errHandler.Sync(this);
					_la = _input.La(1);
					while (_la==DOT) {
						{
						{
						State = 303; Match(DOT);
						State = 304; Match(ID);
						}
						}
						State = 309;
						_errHandler.Sync(this);
						_la = _input.La(1);
					}
					State = 310; Match(RIGHT_PARENTHESIS);
					}
					break;
				case 10:
					{
					// Call of a bare name. The argument list is parsed only when the lookahead is
					// in the mask's set; otherwise it is empty and RIGHT_PARENTHESIS must follow
					// at once.
					_localctx = new StaticFunctionContext(_localctx);
					_ctx = _localctx;
					State = 311; Match(ID);
					State = 312; Match(LEFT_PARENTHESIS);
					State = 321;
					_errHandler.Sync(this);
					_la = _input.La(1);
					if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 506703199160238278L) != 0)) {
						{
						State = 313; expr(0);
						State = 318;
						_errHandler.Sync(this);
						_la = _input.La(1);
						while (_la==COMMA) {
							{
							{
							State = 314; Match(COMMA);
							State = 315; expr(0);
							}
							}
							State = 320;
							_errHandler.Sync(this);
							_la = _input.La(1);
						}
						}
					}

					State = 323; Match(RIGHT_PARENTHESIS);
					}
					break;
				case 11:
					{
					_localctx = new ParenthesesContext(_localctx);
					_ctx = _localctx;
					// The inner expression is parsed at level 0, so any operator is allowed inside
					// the parentheses.
					State = 324; Match(LEFT_PARENTHESIS);
					State = 325; expr(0);
					State = 326; Match(RIGHT_PARENTHESIS);
					}
					break;
				case 12:
					{
					_localctx = new NumberContext(_localctx);
					_ctx = _localctx;
					// Number literal: one token from the mask's set, kept in operate.
					// RecoverInline supplies the token on mismatch.
					State = 328; ((NumberContext)_localctx).operate = _input.Lt(1);
					_la = _input.La(1);
					if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 2061584302080L) != 0)) ) {
						((NumberContext)_localctx).operate = _errHandler.RecoverInline(this);
					}
					else {
						if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
						_errHandler.ReportMatch(this);
						Consume();
					}
					}
					break;
				case 13:
					{
					_localctx = new StringContext(_localctx);
					_ctx = _localctx;
					State = 329; Match(STRING);
					}
					break;
				case 14:
					{
					_localctx = new TableColumnContext(_localctx);
					_ctx = _localctx;
					State = 330; Match(TABLE_COLUMN);
					}
					break;
				case 15:
					{
					_localctx = new VariableContext(_localctx);
					_ctx = _localctx;
					State = 331; Match(ID);
					}
					break;
				}
				// The stop token is fixed to the last consumed token before any suffix loop runs.
				// Each wrap below makes this node the left child, so its span must already be
				// complete.
				_ctx.stop = _input.Lt(-1);
				State = 435;
				_errHandler.Sync(this);
				// Decision 62 returns 1 while a suffix operator whose level permits it follows,
				// and 2 (or an invalid alt) to stop. This loop is what turns the recursion into
				// left-associative chains.
				_alt = Interpreter.AdaptivePredict(_input,62,_ctx);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
					if ( _alt==1 ) {
						// Listeners get the exit event for the finished left operand before it is
						// re-parented under the new operator node.
						if ( _parseListeners!=null )
							TriggerExitRuleEvent();
						{
						State = 433;
						_errHandler.Sync(this);
						// Decision 61 picks which of the 17 suffix forms follows.
						switch ( Interpreter.AdaptivePredict(_input,61,_ctx) ) {
						case 1:
							{
							// The new node gets the saved parent and state.
							// PushNewRecursionContext then moves the current _ctx in as its first
							// child, the left operand, and makes the new node _ctx.
							_localctx = new MulDivModContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 334;
							// Precpred(_ctx, 26) holds only when 26 is at least the _p of this
							// call. If the check fails here, the exception goes to the catch
							// below.
							if (!(Precpred(_ctx, 26))) throw new FailedPredicateException(this, "Precpred(_ctx, 26)");
							State = 335; ((MulDivModContext)_localctx).operate = _input.Lt(1);
							_la = _input.La(1);
							if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 304L) != 0)) ) {
								((MulDivModContext)_localctx).operate = _errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							// Calling with one level higher than the operator makes it
							// left-associative. In "a * b * c", the inner expr(27) stops before
							// the second *, because Precpred(26) fails against 27, so this loop
							// builds (a * b) * c. In "a + b * c", expr(26) for the right side
							// still accepts * at level 26, giving a + (b * c).
							State = 336; expr(27);
							}
							break;
						case 2:
							{
							_localctx = new AddSubContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 337;
							if (!(Precpred(_ctx, 25))) throw new FailedPredicateException(this, "Precpred(_ctx, 25)");
							State = 338; ((AddSubContext)_localctx).operate = _input.Lt(1);
							_la = _input.La(1);
							// Add/sub operators are tested against two raw token types instead of
							// a mask.
							if ( !(_la==6 || _la==7) ) {
								((AddSubContext)_localctx).operate = _errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							State = 339; expr(26);
							}
							break;
						case 3:
							{
							_localctx = new BitwiseMoveContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 340;
							if (!(Precpred(_ctx, 24))) throw new FailedPredicateException(this, "Precpred(_ctx, 24)");
							State = 341; ((BitwiseMoveContext)_localctx).operate = _input.Lt(1);
							_la = _input.La(1);
							if ( !(_la==RIGHT_MOVE || _la==LEFT_MOVE) ) {
								((BitwiseMoveContext)_localctx).operate = _errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							State = 342; expr(25);
							}
							break;
						case 4:
							{
							_localctx = new SizeComparisonContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 343;
							if (!(Precpred(_ctx, 23))) throw new FailedPredicateException(this, "Precpred(_ctx, 23)");
							State = 344; ((SizeComparisonContext)_localctx).operate = _input.Lt(1);
							_la = _input.La(1);
							// Mask test as above; the comparison operators sit at level 23, below
							// shifts and above equality.
							if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 61440L) != 0)) ) {
								((SizeComparisonContext)_localctx).operate = _errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							State = 345; expr(24);
							}
							break;
						case 5:
							{
							_localctx = new EqualityComparisonContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 346;
							if (!(Precpred(_ctx, 22))) throw new FailedPredicateException(this, "Precpred(_ctx, 22)");
							State = 347; ((EqualityComparisonContext)_localctx).operate = _input.Lt(1);
							_la = _input.La(1);
							if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 3584L) != 0)) ) {
								((EqualityComparisonContext)_localctx).operate = _errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							State = 348; expr(23);
							}
							break;
						case 6:
							{
							_localctx = new BitwiseAndContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 349;
							if (!(Precpred(_ctx, 21))) throw new FailedPredicateException(this, "Precpred(_ctx, 21)");
							State = 350; Match(BITWISE_AND);
							State = 351; expr(22);
							}
							break;
						case 7:
							{
							_localctx = new BitwiseXorContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 352;
							if (!(Precpred(_ctx, 20))) throw new FailedPredicateException(this, "Precpred(_ctx, 20)");
							State = 353; Match(BITWISE_XOR);
							State = 354; expr(21);
							}
							break;
						case 8:
							{
							_localctx = new BitwiseOrContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 355;
							if (!(Precpred(_ctx, 19))) throw new FailedPredicateException(this, "Precpred(_ctx, 19)");
							State = 356; Match(BITWISE_OR);
							State = 357; expr(20);
							}
							break;
						case 9:
							{
							_localctx = new AndContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 358;
							if (!(Precpred(_ctx, 18))) throw new FailedPredicateException(this, "Precpred(_ctx, 18)");
							State = 359;
							_la = _input.La(1);
							// Either the AND token or raw type 49 is accepted as the operator.
							if ( !(_la==AND || _la==49) ) {
							_errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							State = 360; expr(19);
							}
							break;
						case 10:
							{
							_localctx = new OrContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 361;
							if (!(Precpred(_ctx, 17))) throw new FailedPredicateException(this, "Precpred(_ctx, 17)");
							State = 362;
							_la = _input.La(1);
							// Either the OR token or raw type 50 is accepted as the operator.
							if ( !(_la==OR || _la==50) ) {
							_errHandler.RecoverInline(this);
							}
							else {
								if ( _input.La(1)==TokenConstants.Eof ) matchedEOF = true;
								_errHandler.ReportMatch(this);
								Consume();
							}
							State = 363; expr(18);
							}
							break;
						case 11:
							{
							_localctx = new NullConalescingContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 364;
							if (!(Precpred(_ctx, 16))) throw new FailedPredicateException(this, "Precpred(_ctx, 16)");
							State = 365; Match(NULL_COALESCING);
							// expr(17) is one above this level, so "a ?? b ?? c" groups as (a ??
							// b) ?? c.
							State = 366; expr(17);
							}
							break;
						case 12:
							{
							_localctx = new ConditionalOperatorContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 367;
							if (!(Precpred(_ctx, 15))) throw new FailedPredicateException(this, "Precpred(_ctx, 15)");
							State = 368; Match(QUESTION_MARK);
							// The middle branch is parsed at level 0, because it is enclosed by
							// QUESTION_MARK and COLON.
							State = 369; expr(0);
							State = 370; Match(COLON);
							// The right branch is parsed at the operator's own level 15, so a
							// further "?:" there nests to the right: a ? b : (c ? d : e).
							State = 371; expr(15);
							}
							break;
						case 13:
							{
							_localctx = new ReflectionValueContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 373;
							// Levels 31 to 27 belong to the member, REF_INSTANCE, REF_STATIC, call
							// and index suffixes. They bind tighter than every binary operator,
							// and none of them recurses with a precedence argument.
							if (!(Precpred(_ctx, 31))) throw new FailedPredicateException(this, "Precpred(_ctx, 31)");
							State = 374; Match(DOT);
							State = 375; Match(ID);
							}
							break;
						case 14:
							{
							_localctx = new ReflectionInstanceMethodContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 376;
							if (!(Precpred(_ctx, 30))) throw new FailedPredicateException(this, "Precpred(_ctx, 30)");
							State = 377; Match(REF_INSTANCE);
							State = 378; Match(ID);
							State = 379; Match(LEFT_PARENTHESIS);
							State = 388;
							_errHandler.Sync(this);
							_la = _input.La(1);
							// Same optional argument list as in a static call: arguments are
							// parsed only if the lookahead is in the mask's set.
							if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 506703199160238278L) != 0)) {
								{
								State = 380; expr(0);
								State = 385;
								_errHandler.Sync(this);
								_la = _input.La(1);
								while (_la==COMMA) {
									{
									{
									State = 381; Match(COMMA);
									State = 382; expr(0);
									}
									}
									State = 387;
									_errHandler.Sync(this);
									_la = _input.La(1);
								}
								}
							}

							State = 390; Match(RIGHT_PARENTHESIS);
							}
							break;
						case 15:
							{
							_localctx = new ReflectionStaticMethodContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 391;
							if (!(Precpred(_ctx, 29))) throw new FailedPredicateException(this, "Precpred(_ctx, 29)");
							State = 392; Match(REF_STATIC);
							State = 393; Match(ID);
							State = 394; Match(LEFT_PARENTHESIS);
							State = 403;
							_errHandler.Sync(this);
							_la = _input.La(1);
							if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 506703199160238278L) != 0)) {
								{
								State = 395; expr(0);
								State = 400;
								_errHandler.Sync(this);
								_la = _input.La(1);
								while (_la==COMMA) {
									{
									{
									State = 396; Match(COMMA);
									State = 397; expr(0);
									}
									}
									State = 402;
									_errHandler.Sync(this);
									_la = _input.La(1);
								}
								}
							}

							State = 405; Match(RIGHT_PARENTHESIS);
							}
							break;
						case 16:
							{
							_localctx = new InstanceFunctionContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 406;
							if (!(Precpred(_ctx, 28))) throw new FailedPredicateException(this, "Precpred(_ctx, 28)");
							State = 407; Match(DOT);
							State = 408; Match(ID);
							State = 409; Match(LEFT_PARENTHESIS);
							State = 418;
							_errHandler.Sync(this);
							_la = _input.La(1);
							if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 506703199160238278L) != 0)) {
								{
								State = 410; expr(0);
								State = 415;
								_errHandler.Sync(this);
								_la = _input.La(1);
								while (_la==COMMA) {
									{
									{
									State = 411; Match(COMMA);
									State = 412; expr(0);
									}
									}
									State = 417;
									_errHandler.Sync(this);
									_la = _input.La(1);
								}
								}
							}

							State = 420; Match(RIGHT_PARENTHESIS);
							}
							break;
						case 17:
							{
							_localctx = new IndexOperatorContext(new ExprContext(_parentctx, _parentState));
							PushNewRecursionContext(_localctx, _startState, RULE_expr);
							State = 421;
							if (!(Precpred(_ctx, 27))) throw new FailedPredicateException(this, "Precpred(_ctx, 27)");
							State = 422; Match(LEFT_SQUARE_BRACKET);
							// The index operator requires at least one expression, with more
							// separated by commas, before RIGHT_SQUARE_BRACKET.
							State = 423; expr(0);
							State = 428;
							_errHandler.Sync(this);
							_la = _input.La(1);
							while (_la==COMMA) {
								{
								{
								State = 424; Match(COMMA);
								State = 425; expr(0);
								}
								}
								State = 430;
								_errHandler.Sync(this);
								_la = _input.La(1);
							}
							State = 431; Match(RIGHT_SQUARE_BRACKET);
							}
							break;
						}
						} 
					}
					State = 437;
					_errHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,62,_ctx);
				}
				}
			}
			catch (RecognitionException re) {
				// The error is stored on the node being built, reported, and recovered from.
				// _localctx is then returned with the partial tree instead of the exception
				// propagating.
				_localctx.exception = re;
				_errHandler.ReportError(this, re);
				_errHandler.Recover(this, re);
			}
			finally {
				// Runs on every exit. It pops the precedence pushed by EnterRecursionRule and
				// restores _ctx to the saved parent, so the caller's context is intact even after
				// an error.
				UnrollRecursionContexts(_parentctx);
			}
			// After the suffix loop, _localctx is the outermost wrap, the root of this
			// expression's subtree.
			return _localctx;
		}
	}
}
