grammar Expr;

program
    : typeimport* declare* expr
    ;

typeimport
    : IMPORT STRING (COMMA STRING)? SEMICOLON
    ;

declare
    : ID ASSIGNMENT expr SEMICOLON
    ;

expr
    : operate=(SUB | ADD | NOT | BITWISE_NEGATION) expr                                     # perUnary
    | expr DOT ID                                                                           # reflectionValue
    | expr REF_INSTANCE ID LEFT_PARENTHESIS (expr (COMMA expr)*)? RIGHT_PARENTHESIS         # reflectionInstanceMethod
    | expr REF_STATIC ID LEFT_PARENTHESIS (expr (COMMA expr)*)? RIGHT_PARENTHESIS           # reflectionStaticMethod
    | expr DOT ID LEFT_PARENTHESIS (expr (COMMA expr)*)? RIGHT_PARENTHESIS                  # instanceFunction
    | expr LEFT_SQUARE_BRACKET expr (COMMA expr)* RIGHT_SQUARE_BRACKET                      # indexOperator
    | expr operate=(MUL | DIV | MOD) expr                                                   # mulDivMod
    | expr operate=(ADD | SUB) expr                                                         # addSub
    | expr operate=(RIGHT_MOVE | LEFT_MOVE) expr                                            # bitwiseMove
    | expr operate=(LARGE_EQUAL | SMALL_EQUAL | LARGE | SMALL) expr                         # sizeComparison
    | expr operate=(EQUAL | NOT_EQUAL | NOT_EQUAL_EX) expr                                  # equalityComparison
    | expr BITWISE_AND expr                                                                 # bitwiseAnd
    | expr BITWISE_XOR expr                                                                 # bitwiseXor
    | expr BITWISE_OR expr                                                                  # bitwiseOr
    | expr (AND | AND_EX) expr                                                              # and
    | expr (OR | OR_EX) expr                                                                # or
    | expr NULL_COALESCING expr                                                             # nullConalescing
    | <assoc=right> expr QUESTION_MARK expr COLON expr                                      # conditionalOperator
    | SWITCH expr (CASE expr COLON expr BREAK)* DEFAULT COLON expr BREAK                    # switchConditionalBranch
    | IF expr expr (ELSE IF expr expr)* ELSE expr                                           # ifElseConditionalBranch
    | SELECT 
      ( expr (AS ID)? (AT expr)? | expr (AT expr)? (AS ID)? | TABLE_ALL_COLUMN | TABLE_RANGE_COLUMN expr )
      (COMMA ( expr (AS ID)? (AT expr)? | expr (AT expr)? (AS ID)? | TABLE_ALL_COLUMN | TABLE_RANGE_COLUMN expr ))*
      COMMA? FROM expr (WHERE expr)?              # singleTableQuery
    | SELECT 
      ( expr (AS ID)? (AT expr)? | expr (AT expr)? (AS ID)? | TABLE_ALL_COLUMN | TABLE_RANGE_COLUMN expr )
      (COMMA ( expr (AS ID)? (AT expr)? | expr (AT expr)? (AS ID)? | TABLE_ALL_COLUMN | TABLE_RANGE_COLUMN expr ))*
      COMMA? FROM expr (COMMA expr)+ COMMA?
      WHERE expr (COMMA expr)* COMMA?                                                       # joinTableQuery
    | SELECT 
      ( expr (AS ID)? (AT expr)? | expr (AT expr)? (AS ID)? | TABLE_ALL_COLUMN | TABLE_RANGE_COLUMN expr )
      (COMMA ( expr (AS ID)? (AT expr)? | expr (AT expr)? (AS ID)? | TABLE_ALL_COLUMN | TABLE_RANGE_COLUMN expr ))*
      COMMA? FROM expr
      GROUPBY (ID | HEXADECIMAL_NUMBER | OCTAL_NUMBER | BINARY_NUMBER | NUMBER) (COMMA (ID | HEXADECIMAL_NUMBER | OCTAL_NUMBER | BINARY_NUMBER | NUMBER))* COMMA?                                       # singleTableGroup
    | ID LAMBDA expr                                                                        # singleLambda
    | LEFT_PARENTHESIS (ID (COMMA ID)*)? RIGHT_PARENTHESIS LAMBDA expr                      # multiLambda
    | TYPEOF LEFT_PARENTHESIS ID (DOT ID)* RIGHT_PARENTHESIS                                # typeOf
    | ID LEFT_PARENTHESIS (expr (COMMA expr)*)? RIGHT_PARENTHESIS                           # staticFunction
    | LEFT_PARENTHESIS expr RIGHT_PARENTHESIS                                               # parentheses
    | operate=(HEXADECIMAL_NUMBER | OCTAL_NUMBER | BINARY_NUMBER | NUMBER)                  # number
    | STRING                                                                                # string
    | TABLE_COLUMN                                                                          # tableColumn
    | ID                                                                                    # variable
    ;

NOT                  : '!' ;
BITWISE_NEGATION     : '~' ;
ASSIGNMENT           : '=' ;
MUL                  : '*' ;
DIV                  : '/' ;
ADD                  : '+' ;
SUB                  : '-' ;
MOD                  : '%' ;
EQUAL                : '==' ;
NOT_EQUAL            : '!=' ;
NOT_EQUAL_EX         : '<>' ;
LARGE_EQUAL          : '>=' ;
SMALL_EQUAL          : '<=' ;
LARGE                : '>' ;
SMALL                : '<' ;
AND                  : '&&' ;
OR                   : '||' ;
LEFT_MOVE            : '<<' ;
RIGHT_MOVE           : '>>' ;
BITWISE_AND          : '&' ;
BITWISE_OR           : '|' ;
BITWISE_XOR          : '^' ;
LEFT_PARENTHESIS     : '(' ;
RIGHT_PARENTHESIS    : ')' ;
LEFT_SQUARE_BRACKET  : '[' ;
RIGHT_SQUARE_BRACKET : ']' ;
DOT                  : '.' ;
SEMICOLON            : ';' ;
AT                   : '@' ;
COMMA                : ',' ;
COLON                : ':' ;
QUESTION_MARK        : '?' ;
NULL_COALESCING      : '??' ;
REF_INSTANCE         : '->' ;
REF_STATIC           : '+>' ;
LAMBDA               : '=>' ;

NUMBER               : DIGIT+ ('.' DIGIT+)? ;
BINARY_NUMBER        : '0' [bB] [01]+ ;
OCTAL_NUMBER         : '0' [oO] [0-7]+ ;
HEXADECIMAL_NUMBER   : '0' [xX] [0-9a-fA-F]+ ;
STRING               : '"' ('\\' . | ~["\\\r\n])* '"' ;

AS                   : 'as' ;
IF                   : 'if' ;
ELSE                 : 'else' ;
SWITCH               : 'switch' ;
CASE                 : 'case' ;
BREAK                : 'break' ;
DEFAULT              : 'default' ;
AND_EX               : 'and' ;
OR_EX                : 'or' ;
SELECT               : 'select' ;
FROM                 : 'from' ;
WHERE                : 'where' ;
GROUPBY              : 'groupby' ;
IMPORT               : 'import' ;
TYPEOF               : 'typeof' ;

ID                   : ID_START ID_PART* ;
TABLE_COLUMN         : TABLE_DOT ID_START ID_PART* ;
TABLE_ALL_COLUMN     : TABLE_DOT '*' ;
TABLE_RANGE_COLUMN   : TABLE_DOT '~' ;

LINE_COMMENT         : '//' ~[\r\n]* -> skip ;
COMMENT              : '/*' .*? '*/' -> skip ;
WS                   : [ \t\r\n]+ -> skip ;

fragment DIGIT       : [0-9] ;
fragment ID_START    : [a-zA-Z_#\u4e00-\u9fa5] ;
fragment ID_PART     : [0-9a-zA-Z_#\u4e00-\u9fa5] ;
fragment TABLE_DOT   : 't' DIGIT+ [ \t]* '.' [ \t]* ;
