/*
 * T-SQL parser of the code analysis (analyzers are listeners of this grammar, see 003_XoMm).
 * Shapes the analyzers rely on:
 *  - name rules are flat: identifier ('.' identifier)*, the dots are terminal children;
 *  - a script is a list of program statements and package delimiters (GO);
 *  - the first child of tableSource and of joinTable is a rule context;
 *  - expression > comparisonExpression > comparisonOperand > expressionBase > scalarShortOperand >
 *    operandsShort > operandBase > expressionAtom > objectNameOrFunctionCall > objectName each have
 *    a single child in the plain case.
 */
parser grammar SqlServerParser;

options { tokenVocab = SqlServerTokens; }

// ---------------------------------------------------------------------------------------------
// Script and statements
// ---------------------------------------------------------------------------------------------

parseScript
    : (programStatement | packageDelimiter)* EOF
    ;

packageDelimiter
    : GO DecimalNumber?
    ;

programStatementList
    : programStatement+
    ;

// A compound block takes no delimiter: a ';' after END is a program statement of its own.
programStatement
    : compoundBlock
    | singleProgramStatement Delimiter?
    | Delimiter
    ;

queryStatements
    : programStatementList?
    ;

compoundBlock
    : BEGIN programStatementList? END
    ;

singleProgramStatement
    : commonTableExpressionSet
    | withXmlNamespaces
    | selectStatement
    | dmlStatements
    | procedureStatement
    | functionStatement
    | triggerStatement
    | createViewStatement
    | alterViewStatement
    | ddlStatements
    | transactionStatements
    | tryCatchStatement
    | ifStatement
    | whileStatement
    | declareStatement
    | cursorDeclaration
    | cursorStatement
    | setVariable
    | setStatement
    | setuserStatement
    | executeStatement
    | printStatement
    | raiseErrorStatement
    | throwStatement
    | returnStatement
    | breakStatement
    | continueStatement
    | gotoStatement
    | labelStatement
    | waitforStatement
    | useStatement
    | dbccStatement
    | backupStatement
    | restoreStatement
    | grantStatement
    | denyStatement
    | revokeStatement
    | truncateTableStatement
    | bulkInsertStatement
    | writetextStatement
    | updatetextStatement
    | readtextStatement
    | checkpointStatement
    | killStatement
    | revertStatement
    | reconfigureStatement
    | shutdownStatement
    ;

// ---------------------------------------------------------------------------------------------
// Control flow
// ---------------------------------------------------------------------------------------------

ifStatement
    : IF expression conditionalStatement elseBlock?
    ;

elseBlock
    : ELSE conditionalStatement
    ;

conditionalStatement
    : programStatement
    ;

whileStatement
    : WHILE expression conditionalStatement
    ;

tryCatchStatement
    : BEGIN TRY programStatementList? END TRY BEGIN CATCH programStatementList? END CATCH
    ;

transactionStatements
    : BEGIN DISTRIBUTED? (TRAN | TRANSACTION) (transactionName (WITH MARK stringLiteral?)?)?
    | COMMIT (TRAN | TRANSACTION | WORK)? transactionName? (WITH '(' DELAYED_DURABILITY '=' switchState ')')?
    | ROLLBACK (TRAN | TRANSACTION | WORK)? transactionName?
    | SAVE (TRAN | TRANSACTION) transactionName
    ;

transactionName
    : identifier
    | UserVariable
    ;

breakStatement
    : BREAK
    ;

continueStatement
    : CONTINUE
    ;

gotoStatement
    : GOTO identifier
    ;

labelStatement
    : identifier ':'
    ;

returnStatement
    : RETURN expressionBase?
    ;

waitforStatement
    : WAITFOR waitForTimeClause
    | WAITFOR '(' (receiveStatement | getConversationGroupStatement) ')' (',' TIMEOUT expressionBase)?
    ;

waitForTimeClause
    : (DELAY | TIME) expressionBase
    ;

receiveStatement
    : RECEIVE topClause? selectList FROM objectName (INTO UserVariable)? whereCondition?
    ;

getConversationGroupStatement
    : GET CONVERSATION GROUP UserVariable FROM objectName
    ;

throwStatement
    : THROW (throwArgument ',' throwArgument ',' throwArgument)?
    ;

throwArgument
    : constantValue
    | UserVariable
    ;

printStatement
    : PRINT expression
    ;

raiseErrorStatement
    : RAISERROR raiseErrorClause
    ;

raiseErrorClause
    : '(' expressionBase (',' expressionBase)* ')' (WITH raiseErrorOption (',' raiseErrorOption)*)?
    | (DecimalNumber | UserVariable) (stringLiteral | UserVariable)
    ;

raiseErrorOption
    : LOG
    | NOWAIT
    | SETERROR
    ;

useStatement
    : USE identifier
    ;

checkpointStatement
    : CHECKPOINT DecimalNumber?
    ;

killStatement
    : KILL (DecimalNumber | stringLiteral | UserVariable) (WITH STATUSONLY)?
    ;

revertStatement
    : REVERT (WITH COOKIE '=' UserVariable)?
    ;

reconfigureStatement
    : RECONFIGURE (WITH OVERRIDE)?
    ;

shutdownStatement
    : SHUTDOWN (WITH NOWAIT)?
    ;

setuserStatement
    : SETUSER (stringLiteral (WITH NORESET)?)?
    ;

// ---------------------------------------------------------------------------------------------
// Variables, SET
// ---------------------------------------------------------------------------------------------

declareStatement
    : DECLARE variableDeclaration (',' variableDeclaration)*
    ;

variableDeclaration
    : (UserVariable | ServerVariable) AS? tableVariableDefinition
    | (UserVariable | ServerVariable) AS? CURSOR
    | (UserVariable | ServerVariable) regularVariable
    ;

regularVariable
    : AS? variableType ('=' expression)?
    ;

variableType
    : sqlType
    ;

variableDeclarationBase
    : (UserVariable | ServerVariable) TABLE '(' tableVariableElement (',' tableVariableElement)* ','? ')'
    ;

tableVariableDefinition
    : TABLE '(' tableVariableElement (',' tableVariableElement)* ','? ')'
    ;

tableVariableElement
    : ordinalTableTypeColumnDefinition
    | identifier AS expression (PERSISTED)? tableTypeColumnOption*
    | tableTypeConstraint
    | variableTableIndex
    ;

ordinalTableTypeColumnDefinition
    : identifier sqlType tableTypeColumnOption*
    ;

tableTypeColumnOption
    : nullable
    | COLLATE identifier
    | (CONSTRAINT constraintName)? DEFAULT expressionBase
    | IDENTITY ('(' signedNumber ',' signedNumber ')')?
    | ROWGUIDCOL
    | (CONSTRAINT constraintName)? tableTypeColumnKeyOptions
    | (CONSTRAINT constraintName)? CHECK '(' expression ')'
    ;

variableTableIndex
    : INDEX identifier indexTypeEx HASH? '(' indexColumnList ')' (INCLUDE '(' identifierList ')')? (WITH '(' indexOption (',' indexOption)* ')')?
    ;

indexTypeEx
    : UNIQUE? indexType?
    ;

setVariable
    : SET variableAssignment (',' variableAssignment)*
    | SET cursorVariableAssignment
    ;

cursorVariableAssignment
    : UserVariable '=' setCursorVariable
    ;

setCursorVariable
    : CURSOR cursorParameter* FOR selectStatement (FOR (READ ONLY | UPDATE (OF identifierList)?))?
    ;

variableAssignment
    : UserVariable binaryOperatorBase '=' expression
    | UserVariable assignmentOperator expression
    | UserVariable '.' identifier enclosedArgumentList
    ;

assignmentOperator
    : binaryOperatorBase? '='
    ;

expressionAssignment
    : (objectName | UserVariable) assignmentOperator expressionBase
    | UserVariable '=' objectName assignmentOperator expressionBase
    | objectName '(' expressionBase ',' expressionBase ',' expressionBase ')'
    ;

setStatement
    : SET multisetParameter
    | SET setParameter
    ;

multisetParameter
    : setOptionName (',' setOptionName)+ switchState
    ;

// The option keywords are direct children (analyzers read GetToken(NOCOUNT) of the context).
setParameter
    : (ANSI_DEFAULTS | ANSI_NULL_DFLT_OFF | ANSI_NULL_DFLT_ON | ANSI_NULLS | ANSI_PADDING | ANSI_WARNINGS
        | ARITHABORT | ARITHIGNORE | CONCAT_NULL_YIELDS_NULL | CURSOR_CLOSE_ON_COMMIT | FIPS_FLAGGER
        | FMTONLY | FORCEPLAN | IMPLICIT_TRANSACTIONS | NO_BROWSETABLE | NOCOUNT | NOEXEC
        | NUMERIC_ROUNDABORT | PARSEONLY | QUOTED_IDENTIFIER | REMOTE_PROC_TRANSACTIONS
        | SHOWPLAN_ALL | SHOWPLAN_TEXT | SHOWPLAN_XML | XACT_ABORT) switchState
    | IDENTITY_INSERT objectName switchState
    | (DATEFIRST | DEADLOCK_PRIORITY | LOCK_TIMEOUT | ROWCOUNT | TEXTSIZE | QUERY_GOVERNOR_COST_LIMIT) (signedNumber | UserVariable | LOW | NORMAL | HIGH)
    | (DATEFORMAT | LANGUAGE) (identifier | stringLiteral | UserVariable)
    | CONTEXT_INFO (BinaryLiteral | UserVariable | DecimalNumber)
    | TRANSACTION ISOLATION LEVEL isolationLevel
    | STATISTICS (IO | TIME | XML | PROFILE) (',' (IO | TIME | XML | PROFILE))* switchState
    | OFFSETS offsetsKeyword (',' offsetsKeyword)* switchState
    ;

setOptionName
    : ANSI_DEFAULTS | ANSI_NULL_DFLT_OFF | ANSI_NULL_DFLT_ON | ANSI_NULLS | ANSI_PADDING | ANSI_WARNINGS
    | ARITHABORT | ARITHIGNORE | CONCAT_NULL_YIELDS_NULL | CURSOR_CLOSE_ON_COMMIT | FIPS_FLAGGER
    | FMTONLY | FORCEPLAN | IMPLICIT_TRANSACTIONS | NO_BROWSETABLE | NOCOUNT | NOEXEC
    | NUMERIC_ROUNDABORT | PARSEONLY | QUOTED_IDENTIFIER | REMOTE_PROC_TRANSACTIONS
    | SHOWPLAN_ALL | SHOWPLAN_TEXT | SHOWPLAN_XML | XACT_ABORT
    ;

offsetsKeyword
    : SELECT | FROM | ORDER | TABLE | PROCEDURE | EXECUTE | identifier
    ;

isolationLevel
    : READ UNCOMMITTED
    | READ COMMITTED
    | REPEATABLE READ
    | SNAPSHOT
    | SERIALIZABLE
    ;

switchState
    : ON
    | OFF
    ;

// ---------------------------------------------------------------------------------------------
// Cursors
// ---------------------------------------------------------------------------------------------

cursorDeclaration
    : DECLARE identifier (isoCursorDeclaration | tsqlCursorDeclaration)
    ;

isoCursorDeclaration
    : (INSENSITIVE SCROLL? | SCROLL) CURSOR FOR selectStatement (FOR (READ ONLY | UPDATE (OF identifierList)?))?
    ;

tsqlCursorDeclaration
    : CURSOR cursorParameter* FOR selectStatement (FOR (READ ONLY | UPDATE (OF identifierList)?))?
    ;

cursorParameter
    : tkScope=(LOCAL | GLOBAL)
    | FORWARD_ONLY
    | SCROLL
    | STATIC
    | KEYSET
    | DYNAMIC
    | FAST_FORWARD
    | READ_ONLY
    | SCROLL_LOCKS
    | OPTIMISTIC
    | TYPE_WARNING
    ;

cursorStatement
    : OPEN GLOBAL? cursorName
    | CLOSE GLOBAL? cursorName
    | DEALLOCATE GLOBAL? cursorName
    | FETCH (fetchDirection? FROM)? GLOBAL? cursorName (INTO UserVariable (',' UserVariable)*)?
    ;

fetchDirection
    : NEXT | PRIOR | FIRST | LAST
    | (ABSOLUTE | RELATIVE) (signedNumber | UserVariable)
    ;

cursorName
    : identifier
    | UserVariable
    ;

// ---------------------------------------------------------------------------------------------
// EXECUTE
// ---------------------------------------------------------------------------------------------

executeStatement
    : (EXEC | EXECUTE) executeStatements
    ;

executeStatements
    : executeStoredRoutine
    | executeCharString
    | executeAsContext
    ;

executeStoredRoutine
    : (UserVariable '=')? storedRoutineName executeRoutineArguments? (WITH executeOption (',' executeOption)*)?
    ;

storedRoutineName
    : objectName execCount?
    | UserVariable
    ;

execCount
    : Delimiter DecimalNumber
    ;

executeRoutineArguments
    : executeRoutineArgument (',' executeRoutineArgument)*
    ;

executeRoutineArgument
    : UserVariable '=' executeArgumentValue
    | executeArgumentValue
    ;

executeArgumentValue
    : DEFAULT
    | expressionBase routineOutParameterSign?
    ;

executeOption
    : RECOMPILE
    | RESULT SETS (UNDEFINED | NONE | '(' resultSetDefinition (',' resultSetDefinition)* ')')
    ;

resultSetDefinition
    : '(' resultSetsColumn (',' resultSetsColumn)* ')'
    | AS OBJECT objectName
    | AS TYPE objectName
    | AS FOR XML
    ;

resultSetsColumn
    : identifier sqlType (COLLATE identifier)? nullable?
    ;

executeCharString
    : '(' expressionBase (',' expressionBase)* ')' (AS (LOGIN | USER) '=' stringLiteral)? (AT identifier)?
    ;

executeAsContext
    : AS (LOGIN | USER) '=' (stringLiteral | UserVariable) (WITH (NO REVERT | COOKIE INTO UserVariable))?
    | AS CALLER
    ;

executeAsClause
    : (EXEC | EXECUTE) AS (CALLER | SELF | OWNER | stringLiteral)
    ;

// ---------------------------------------------------------------------------------------------
// SELECT
// ---------------------------------------------------------------------------------------------

commonTableExpressionSet
    : WITH commonTableExpressionList (selectStatement | dmlStatements)
    ;

withXmlNamespaces
    : WITH XMLNAMESPACES '(' xmlNamespaceDeclaration (',' xmlNamespaceDeclaration)* ')' (',' commonTableExpressionList)? (selectStatement | dmlStatements)
    ;

xmlNamespaceDeclaration
    : stringLiteral AS identifier
    | DEFAULT stringLiteral
    ;

commonTableExpressionList
    : commonTableExpression (',' commonTableExpression)*
    ;

commonTableExpression
    : identifier ('(' identifierList ')')? AS '(' selectStatement ')'
    ;

selectStatement
    : queryExpression forClause? optionClause?
    ;

queryExpression
    : queryItem unionClause*
    ;

unionClause
    : (UNION ALL? | EXCEPT | INTERSECT) queryItem
    ;

queryItem
    : querySpecification
    | '(' queryExpression ')' queryAtomOptions
    ;

querySpecification
    : queryAtomWithInto queryAtomOptions
    ;

querySpecificationBase
    : queryAtom queryAtomOptions
    ;

// SELECT ... INTO: the INTO clause follows the select list.
queryAtomWithInto
    : queryAtom intoClause?
    ;

queryAtom
    : SELECT duplicationOption? topClause? selectList
    ;

queryAtomOptions
    : fromClause? whereCondition? groupByClause? havingClause? orderByClause? computeByOption*
    ;

intoClause
    : INTO objectName (ON identifier)?
    ;

duplicationOption
    : DISTINCT
    | ALL
    ;

topClause
    : TOP (enclosedTopClause | oldStyleTopClause)
    ;

enclosedTopClause
    : '(' expressionBase ')' PERCENT? (WITH TIES)?
    ;

oldStyleTopClause
    : (DecimalNumber | IntegerDecimalNumber) PERCENT? (WITH TIES)?
    ;

selectList
    : selectListItem (',' selectListItem)*
    ;

selectListItem
    : selectListAssignment
    | allColumnsItem
    | selectListItemWithAlias
    ;

selectListAssignment
    : UserVariable assignmentOperator expressionBase
    ;

allColumnsItem
    : (identifier '.')* '*'
    | (INSERTED | DELETED) '.' '*'
    ;

// alias = expression (preAlias) or expression [AS] alias (postAlias).
selectListItemWithAlias
    : preAlias=aliasName '=' expressionBase
    | expressionBase (AS? postAlias=aliasName)?
    ;

aliasName
    : identifier
    | stringLiteral
    ;

fromClause
    : FROM fromClauseOption
    ;

// A FROM that names a lone variable (FROM @t AS x) is read as tableReferences, the first
// alternative; dmlTableSourceFromClause gives the context the accessor the analyzers ask for.
fromClauseOption
    : tableReferences
    | dmlTableSourceFromClause
    ;

dmlTableSourceFromClause
    : (UserVariable | Parameter) dmlAlias?
    ;

whereCondition
    : WHERE (CURRENT OF GLOBAL? cursorName | expression)
    ;

groupByClause
    : GROUP BY ALL? groupByItem (',' groupByItem)* (WITH (CUBE | ROLLUP))?
    ;

groupByItem
    : (ROLLUP | CUBE) '(' expressionList ')'
    | GROUPING SETS '(' expressionList ')'
    | '(' ')'
    | expressionBase
    ;

havingClause
    : HAVING expression
    ;

orderByClause
    : ORDER BY orderByItem (',' orderByItem)* (OFFSET expressionBase (ROW | ROWS) (FETCH (FIRST | NEXT) expressionBase (ROW | ROWS) ONLY)?)?
    ;

orderByItem
    : expressionBase (ASC | DESC)?
    ;

computeByOption
    : COMPUTE aggregateFunctionCall (',' aggregateFunctionCall)* (BY expressionList)?
    ;

forClause
    : FOR BROWSE
    | FOR XML (RAW ('(' stringLiteral ')')? | AUTO | EXPLICIT | PATH ('(' stringLiteral ')')?) (',' forXmlOption)*
    | FOR JSON (AUTO | PATH) (',' forXmlOption)*
    ;

forXmlOption
    : BINARY BASE64
    | TYPE
    | ROOT ('(' stringLiteral ')')?
    | ELEMENTS (XSINIL | ABSENT)?
    | XMLDATA
    | XMLSCHEMA ('(' stringLiteral ')')?
    | INCLUDE_NULL_VALUES
    | WITHOUT_ARRAY_WRAPPER
    ;

optionClause
    : OPTION '(' queryHint (',' queryHint)* ')'
    ;

queryHint
    : RECOMPILE
    | KEEP PLAN
    | KEEPFIXED PLAN
    | MAXDOP DecimalNumber
    | MAXRECURSION DecimalNumber
    | FAST DecimalNumber
    | (HASH | ORDER) GROUP
    | (CONCAT | HASH | MERGE) UNION
    | (LOOP | MERGE | HASH) JOIN
    | FORCE ORDER
    | (FORCE | DISABLE) EXTERNALPUSHDOWN
    | EXPAND VIEWS
    | ROBUST PLAN
    | OPTIMIZE FOR (UNKNOWN | '(' optimizeForItem (',' optimizeForItem)* ')')
    | PARAMETERIZATION (SIMPLE | FORCED)
    | QUERYTRACEON DecimalNumber
    | USE HINT '(' stringLiteral (',' stringLiteral)* ')'
    | USE PLAN stringLiteral
    | TABLE HINT '(' objectName (',' tableHint)* ')'
    | identifier ('=' expressionBase)?
    ;

optimizeForItem
    : UserVariable (UNKNOWN | '=' expressionBase)
    ;

// ---------------------------------------------------------------------------------------------
// FROM
// ---------------------------------------------------------------------------------------------

tableReferences
    : tableReference (',' tableReference)*
    ;

tableReference
    : pivotTable joinTable*
    ;

pivotTable
    : tableSource (pivotOperator dmlAlias? pivotUnpivotClause?)?
    ;

pivotUnpivotClause
    : pivotOperator dmlAlias? pivotUnpivotClause?
    ;

pivotOperator
    : PIVOT '(' aggregateFunctionCall FOR objectName IN '(' identifierList ')' ')'
    | PIVOT '(' objectNameOrFunctionCall FOR objectName IN '(' identifierList ')' ')'
    | UNPIVOT '(' identifier FOR identifier IN '(' identifierList ')' ')'
    ;

joinTable
    : crossJoin
    | normalJoin
    | applyJoin
    ;

crossJoin
    : CROSS JOIN pivotTable
    ;

applyJoin
    : (CROSS | OUTER) APPLY pivotTable
    ;

normalJoin
    : (INNER | (LEFT | RIGHT | FULL) OUTER?)? joinHint? JOIN pivotTable joinTable* ON expression
    ;

joinHint
    : LOOP
    | HASH
    | MERGE
    | REMOTE
    ;

// simpleTableSource comes before functionTableSource: "t (NOLOCK)" is a table with an old-style hint.
tableSource
    : derivedTable
    | enclosedTableSource
    | simpleTableSource
    | functionTableSource
    | variableTableSource
    ;

enclosedTableSource
    : '(' tableReference ')'
    ;

derivedTable
    : enclosedQuery dmlAlias? columnAliasList?
    | '(' valuesClause ')' dmlAlias? columnAliasList?
    ;

columnAliasList
    : '(' identifierList ')'
    ;

simpleTableSource
    : objectName forSystemTime? simpleTableSourceOptions?
    ;

forSystemTime
    : FOR SYSTEM_TIME (ALL | AS OF expressionBase | (FROM | BETWEEN) expressionBase (TO | AND) expressionBase | CONTAINED IN '(' expressionBase ',' expressionBase ')')
    ;

simpleTableSourceOptions
    : tableSampleClause? dmlAlias withTableHint?
    | tableSampleClause? withTableHintAndAlias
    | tableSampleClause
    ;

withTableHintAndAlias
    : withTableHint dmlAlias?
    ;

tableSampleClause
    : TABLESAMPLE SYSTEM? '(' expressionBase (PERCENT | ROWS)? ')' (REPEATABLE '(' expressionBase ')')?
    ;

variableTableSource
    : UserVariable dmlAlias?
    | Parameter dmlAlias?
    ;

functionTableSource
    : objectName enclosedArgumentList dmlAlias? columnAliasList?
    | UserVariable '.' identifier enclosedArgumentList dmlAlias? columnAliasList?
    | semanticSearchFunctions dmlAlias? columnAliasList?
    | changeTableFunction dmlAlias? columnAliasList?
    | rowsetFunctionSource dmlAlias? columnAliasList?
    ;

dmlAlias
    : AS? identifier
    ;

withTableHint
    : WITH '(' tableHintList ')'
    | '(' tableHintLimitedWithIndexList ')'
    ;

tableHintList
    : tableHint (','? tableHint)*
    ;

tableHint
    : nolockHint
    | indexHints
    | tableHintLimited
    | NOEXPAND
    | FORCESEEK ('(' identifier '(' identifierList ')' ')')?
    | SPATIAL_WINDOW_MAX_CELLS '=' DecimalNumber
    ;

tableHintLimitedWithIndexList
    : tableHintLimitedWithIndex (','? tableHintLimitedWithIndex)*
    ;

tableHintLimitedWithIndex
    : nolockHint
    | indexHints
    | tableHintLimited
    | NOEXPAND
    ;

tableHintLimitedList
    : tableHintLimited (','? tableHintLimited)*
    ;

tableHintLimited
    : KEEPIDENTITY | KEEPDEFAULTS | FASTFIRSTROW | HOLDLOCK | IGNORE_CONSTRAINTS | IGNORE_TRIGGERS
    | NOWAIT | PAGLOCK | READCOMMITTED | READCOMMITTEDLOCK | READPAST | REPEATABLEREAD | ROWLOCK
    | SERIALIZABLE | SNAPSHOT | TABLOCK | TABLOCKX | UPDLOCK | XLOCK | FORCESCAN | FORCESEEK
    ;

nolockHint
    : NOLOCK
    | READUNCOMMITTED
    ;

indexHints
    : INDEX '(' indexValue (',' indexValue)* ')'
    | INDEX '=' indexValue
    ;

indexValue
    : identifier
    | DecimalNumber
    ;

withTableHintLimited
    : WITH '(' tableHintLimitedList ')'
    ;

semanticSearchFunctions
    : semanticKeyphraseTable
    | semanticSimilarityTable
    | semanticSimilarityDetailsTable
    ;

semanticKeyphraseTable
    : SEMANTICKEYPHRASETABLE '(' objectNameBase ',' semanticColumns (',' expressionBase)? ')'
    ;

semanticSimilarityTable
    : SEMANTICSIMILARITYTABLE '(' objectNameBase ',' semanticColumns ',' expressionBase ')'
    ;

semanticSimilarityDetailsTable
    : SEMANTICSIMILARITYDETAILSTABLE '(' objectNameBase ',' identifier ',' expressionBase ',' identifier ',' expressionBase ')'
    ;

semanticColumns
    : identifier
    | '(' identifierList ')'
    | '*'
    ;

changeTableFunction
    : CHANGETABLE '(' CHANGES changeTableChangesArgs ')'
    | CHANGETABLE '(' VERSION changeTableVersionArgs ')'
    ;

changeTableChangesArgs
    : objectName ',' expressionBase (',' FORCESEEK)?
    ;

changeTableVersionArgs
    : objectName ',' '(' identifierList ')' ',' '(' expressionList ')' (',' FORCESEEK)?
    ;

rowsetFunctionSource
    : OPENROWSET '(' openrowsetArgs ')'
    | OPENQUERY '(' identifier ',' stringLiteral ')'
    | OPENDATASOURCE '(' stringLiteral ',' stringLiteral ')' '.' objectName
    | openxmlFunction
    | OPENJSON '(' expressionBase (',' expressionBase)? ')' (WITH '(' openJsonColumn (',' openJsonColumn)* ')')?
    | containsFreetextTable
    | predictFunction
    ;

openrowsetArgs
    : stringLiteral ',' stringLiteral (';' stringLiteral ';' stringLiteral)? ',' (objectName | stringLiteral)
    | BULK stringLiteral ',' (SINGLE_BLOB | SINGLE_CLOB | SINGLE_NCLOB | bulkOption (',' bulkOption)*)
    ;

bulkOption
    : identifier '=' (stringLiteral | signedNumber identifier? | identifier | switchState | NONE | DEFAULT)
    ;

openxmlFunction
    : OPENXML '(' expressionBase ',' expressionBase (',' expressionBase)? ')' (WITH ('(' openJsonColumn (',' openJsonColumn)* ')' | objectName))?
    ;

openJsonColumn
    : identifier sqlType stringLiteral? (AS JSON)?
    ;

containsFreetextTable
    : (CONTAINSTABLE | FREETEXTTABLE) '(' objectName ',' (containsFreeColumnName | '(' containsFreeColumnName (',' containsFreeColumnName)* ')' | '*') ',' expressionBase (',' LANGUAGE expressionBase)? (',' expressionBase)? ')'
    ;

predictFunction
    : PREDICT '(' MODEL '=' expressionBase ',' DATA '=' predictDataSourceObject (AS identifier)? (',' RUNTIME '=' identifier)? ')' (WITH '(' resultSetsColumn (',' resultSetsColumn)* ')')?
    ;

predictDataSourceObject
    : objectName
    ;

// ---------------------------------------------------------------------------------------------
// DML
// ---------------------------------------------------------------------------------------------

dmlStatements
    : insertStatement
    | dmlUpdateStatement
    | deleteStatement
    | mergeStatement
    ;

insertStatement
    : INSERT topClause? INTO? dmlTarget insertWithColumns? outputClause? insertSource
    ;

// The column list of INSERT INTO t (a, b) is the expressionList of the target.
dmlTarget
    : objectName ('(' expressionList? ')')? withTableHintLimited?
    | UserVariable ('(' expressionList? ')')?
    | rowsetFunctionSource
    ;

insertWithColumns
    : withTableHintLimited '(' insertColumnName (',' insertColumnName)* ')'
    ;

insertColumnName
    : oneToFourPartName
    ;

insertSource
    : valuesClause
    | DEFAULT VALUES
    | querySpecificationBase
    | selectStatement
    | commonTableExpressionSet
    | executeStatement
    ;

valuesClause
    : VALUES '(' expressionList ')' (',' '(' expressionList ')')*
    ;

dmlUpdateStatement
    : UPDATE topClause? dmlTarget SET updateElement (',' updateElement)* outputClause? fromClause? whereCondition? optionClause?
    ;

updateElement
    : expressionAssignment
    ;

deleteStatement
    : DELETE topClause? FROM? dmlTarget outputClause? fromClause? whereCondition? optionClause?
    ;

mergeStatement
    : MERGE topClause? INTO? mergeStatementInto dmlAlias? USING tableReference ON expression mergeWhenClause+ outputClause? optionClause?
    ;

mergeStatementInto
    : objectName withTableHintLimited?
    | UserVariable
    ;

mergeWhenClause
    : WHEN MATCHED (AND expression)? THEN mergeMatched
    | WHEN NOT MATCHED (BY TARGET)? (AND expression)? THEN mergeNotMatched
    | WHEN NOT MATCHED BY SOURCE (AND expression)? THEN mergeMatched
    ;

mergeMatched
    : UPDATE SET updateElement (',' updateElement)*
    | DELETE
    ;

mergeNotMatched
    : INSERT ('(' identifierList ')')? (valuesClause | DEFAULT VALUES)
    ;

outputClause
    : OUTPUT outputList (INTO (objectName | UserVariable) ('(' identifierList ')')?)? (OUTPUT outputList)?
    ;

outputList
    : outputItem (',' outputItem)*
    ;

outputItem
    : allColumnsItem
    | selectListItemWithAlias
    ;

bulkInsertStatement
    : BULK INSERT objectName FROM stringLiteral (WITH '(' bulkInsertOption (',' bulkInsertOption)* ')')?
    ;

bulkInsertOption
    : identifier ('=' (stringLiteral | signedNumber | identifier))?
    | ORDER '(' indexColumnList ')'
    ;

writetextStatement
    : WRITETEXT readWriteTextTableName expressionBase (WITH LOG)? expressionBase
    ;

updatetextStatement
    : UPDATETEXT readWriteTextTableName expressionBase (NULL | expressionBase) (NULL | expressionBase) (WITH LOG)? (expressionBase (readWriteTextTableName expressionBase)?)?
    ;

readtextStatement
    : READTEXT readWriteTextTableName expressionBase expressionBase expressionBase HOLDLOCK?
    ;

readWriteTextTableName
    : identifier ('.' identifier)*
    ;

truncateTableStatement
    : TRUNCATE TABLE objectName (WITH '(' PARTITIONS '(' expressionList ')' ')')?
    ;

// ---------------------------------------------------------------------------------------------
// Expressions
// ---------------------------------------------------------------------------------------------

expressionList
    : expression (',' expression)*
    ;

expression
    : comparisonExpression binaryOperationLogical*
    ;

binaryOperationLogical
    : (AND | OR) comparisonExpression
    ;

comparisonExpression
    : notOperator* (comparisonOperand | enclosedExpression | existsOperation | containsOperation | updateFunction)
    ;

notOperator
    : NOT
    ;

enclosedExpression
    : '(' expression ')'
    ;

existsOperation
    : EXISTS enclosedQuery
    ;

containsOperation
    : (CONTAINS | FREETEXT) '(' (containsFreeColumnName | '(' containsFreeColumnName (',' containsFreeColumnName)* ')' | '*' | PROPERTY '(' containsFreeColumnName ',' stringLiteral ')') ',' expressionBase (',' LANGUAGE expressionBase)? ')'
    ;

containsFreeColumnName
    : oneToFourPartName
    ;

updateFunction
    : UPDATE '(' identifier ')'
    ;

comparisonOperand
    : expressionBase comparisonOperation?
    ;

// The right operand is no expressionBase of its own: a constant there belongs to the comparison.
comparisonOperation
    : comparisonOperator (ALL | ANY | SOME) enclosedQuery
    | comparisonOperator scalarShortOperand secondOperandBase*
    | specificComparisonOperation
    ;

specificComparisonOperation
    : isOperation
    | betweenOperation
    | likeOperation
    | inOperation
    ;

isOperation
    : IS NOT? NULL
    ;

betweenOperation
    : NOT? BETWEEN expressionBase AND expressionBase
    ;

likeOperation
    : NOT? LIKE expressionBase (ESCAPE expressionBase)?
    ;

inOperation
    : NOT? IN inOperationArgs
    ;

inOperationArgs
    : enclosedQuery
    | '(' inOperationList ')'
    ;

inOperationList
    : expressionBase (',' expressionBase)*
    ;

comparisonOperator
    : '!=' | '=' | '<>' | '<' | '>' | '<=' | '>=' | '!<' | '!>'
    ;

expressionBase
    : scalarShortOperand secondOperandBase*
    ;

secondOperandBase
    : binaryOperatorBase scalarShortOperand
    ;

binaryOperatorBase
    : '+' | '-' | '*' | '/' | '%' | '&' | '|' | '^'
    ;

scalarShortOperand
    : unaryOperatorBase* operandsShort collate?
    ;

unaryOperatorBase
    : '-'
    | '+'
    | '~'
    ;

collate
    : COLLATE identifier
    ;

operandsShort
    : operandBase (AT TIME ZONE expressionBase)?
    ;

operandBase
    : enclosedQuery
    | enclosedOperandBasePart
    | caseOperation
    | castFunction
    | convertFunction
    | aggregateFunctionCall
    | keywordFunctionCall
    | nextValueFor
    | expressionAtom
    ;

enclosedOperandBasePart
    : '(' expressionBase ')'
    ;

enclosedQuery
    : '(' selectStatement ')'
    ;

caseOperation
    : CASE expressionBase? (WHEN expression THEN expressionBase)+ caseDefaultBranch? END
    ;

caseDefaultBranch
    : ELSE expressionBase
    ;

castFunction
    : (CAST | TRY_CAST) '(' expression AS castArgument ')'
    | (PARSE | TRY_PARSE) '(' expressionBase AS castArgument (USING expressionBase)? ')'
    ;

castArgument
    : sqlType
    ;

convertFunction
    : (CONVERT | TRY_CONVERT) '(' sqlType ',' expression (',' expressionBase)? ')'
    ;

aggregateFunctionCall
    : aggregateFunctionName '(' (duplicationOption? expression (',' expression)* | '*') ')' withinGroup? overClause?
    ;

aggregateFunctionName
    : AVG | CHECKSUM_AGG | COUNT | COUNT_BIG | GROUPING | GROUPING_ID | MAX | MIN | STDEV | STDEVP
    | STRING_AGG | SUM | VAR | VARP | APPROX_COUNT_DISTINCT
    ;

withinGroup
    : WITHIN GROUP '(' orderByClause ')'
    ;

overClause
    : OVER '(' (PARTITION BY expressionList)? orderByClause? windowFrame? ')'
    ;

windowFrame
    : (ROWS | RANGE) (BETWEEN windowFrameBound AND windowFrameBound | windowFrameBound)
    ;

windowFrameBound
    : UNBOUNDED (PRECEDING | FOLLOWING)
    | CURRENT ROW
    | DecimalNumber (PRECEDING | FOLLOWING)
    ;

keywordFunctionCall
    : (LEFT | RIGHT | COALESCE | NULLIF | IDENTITY | TSEQUAL | USER_NAME) enclosedArgumentList
    | (CURRENT_TIMESTAMP | CURRENT_USER | SESSION_USER | SYSTEM_USER | USER)
    ;

nextValueFor
    : NEXT VALUE FOR objectName (OVER '(' orderByClause ')')?
    ;

expressionAtom
    : constantValue
    | ServerVariable
    | UserVariable
    | Parameter
    | DollarAction
    | objectNameOrFunctionCall
    ;

objectNameOrFunctionCall
    : partitionFunction
    | variableToken=UserVariable member
    | userDefinedAggregateName enclosedAggregateFunctionList
    | objectName enclosedArgumentList overClause? member?
    | objectName member?
    ;

member
    : '.' identifier enclosedArgumentList?
    | DoubleColon identifier enclosedArgumentList?
    ;

partitionFunction
    : (firstIdentifier=identifier '.')? DollarPartition '.' secondIdentifier=identifier '(' expression ')'
    ;

userDefinedAggregateName
    : identifier ('.' identifier)*
    ;

enclosedAggregateFunctionList
    : '(' duplicationOption expression (',' expression)* ')'
    ;

enclosedArgumentList
    : '(' (expression (',' expression)*)? ')'
    | '(' '*' ')'
    ;

constantValue
    : signedDecimal
    | stringLiteral
    | BinaryLiteral
    | MoneyLiteral
    | NULL
    | DEFAULT
    ;

signedDecimal
    : unsignedNumber
    ;

signedNumber
    : ('-' | '+')? unsignedNumber
    ;

unsignedNumber
    : decimalNumber
    | RealNumber
    ;

decimalNumber
    : DecimalNumber
    | IntegerDecimalNumber
    ;

stringLiteral
    : StringLiteral
    ;

variableString
    : stringLiteral
    | UserVariable
    ;

// ---------------------------------------------------------------------------------------------
// Names and types
// ---------------------------------------------------------------------------------------------

identifierList
    : identifier (',' identifier)*
    ;

// A name in a statement is flat: the analyzers read its identifier children (two dots leave a part
// empty, as in db..t). NameBaseMarker is a token the lexer never makes: that alternative only gives
// ObjectNameContext the objectNameBase() accessor the analyzers ask for, while objectNameBase stands
// on its own in the semantic search functions. (An alternative both forms could match would make
// every name a full-context prediction.)
objectName
    : identifier ('.'+ identifier)*
    | NameBaseMarker objectNameBase
    ;

objectNameBase
    : identifier ('.'+ identifier)*
    | '.'+ identifier ('.'+ identifier)*
    ;

nameWithSchema
    : identifier ('.' identifier)*
    ;

nameWithDatabase
    : identifier ('.' identifier)*
    ;

nameWithDatabaseList
    : nameWithDatabase (',' nameWithDatabase)*
    ;

oneToFourPartName
    : identifier ('.' identifier)*
    ;

twoOrThreePartName
    : identifier ('.' identifier)+
    ;

constraintName
    : identifier
    ;

sqlType
    : stringSqlTypes
    | deprecatedStringTypes
    | NATIONAL TEXT
    | numericSqlType
    | otherSqlTypes
    | userDefinedSqlType
    ;

stringSqlTypes
    : approximateStringTypeNames
    ;

approximateStringTypeNames
    : (CHAR | CHARACTER | VARCHAR | NCHAR | NVARCHAR | BINARY | VARBINARY) approximateStringTypeParameter?
    | (CHAR | CHARACTER) VARYING approximateStringTypeParameter?
    | NATIONAL (CHAR | CHARACTER) VARYING? approximateStringTypeParameter?
    | BINARY VARYING approximateStringTypeParameter?
    ;

approximateStringTypeParameter
    : '(' (unsignedNumber | MAX) ')'
    ;

deprecatedStringTypes
    : TEXT
    | NTEXT
    | IMAGE
    ;

numericSqlType
    : (DECIMAL | DEC | NUMERIC) ('(' DecimalNumber (',' DecimalNumber)? ')')?
    | (FLOAT | DATETIME2 | DATETIMEOFFSET | TIME) ('(' DecimalNumber ')')?
    | DOUBLE PRECISION
    ;

otherSqlTypes
    : BIGINT | INT | INTEGER | SMALLINT | TINYINT | BIT | MONEY | SMALLMONEY | REAL | DATE | DATETIME
    | SMALLDATETIME | UNIQUEIDENTIFIER | SQL_VARIANT | TIMESTAMP | ROWVERSION | HIERARCHYID
    | GEOMETRY | GEOGRAPHY | SYSNAME
    | XML ('(' (CONTENT | DOCUMENT)? objectName ')')?
    | CURSOR
    ;

userDefinedSqlType
    : identifier ('.' identifier)* ('(' (signedNumber | MAX) (',' signedNumber)? ')')?
    ;

nullable
    : NOT? NULL
    ;

// ---------------------------------------------------------------------------------------------
// Modules
// ---------------------------------------------------------------------------------------------

procedureStatement
    : (CREATE (OR ALTER)? | ALTER) (PROC | PROCEDURE) nameWithSchema execCount? procedureParameters? (WITH procedureOption (',' procedureOption)*)? (FOR REPLICATION)? procedureBody
    ;

procedureParameters
    : '(' procedureParameter (',' procedureParameter)* ')'
    | procedureParameter (',' procedureParameter)*
    ;

procedureParameter
    : (UserVariable | ServerVariable) AS? procedureParameterBody
    ;

procedureParameterBody
    : routineParameterType procedureParameterOption
    ;

procedureParameterOption
    : VARYING? nullable? ('=' expressionBase)? routineOutParameterSign? READONLY?
    ;

routineParameterType
    : sqlType
    ;

routineOutParameterSign
    : OUTPUT
    | OUT
    ;

procedureOption
    : RECOMPILE
    | ENCRYPTION
    | NATIVE_COMPILATION
    | SCHEMABINDING
    | executeAsClause
    ;

procedureBody
    : AS queryStatements
    | AS EXTERNAL NAME identifier '.' identifier '.' identifier
    ;

functionStatement
    : (CREATE (OR ALTER)? | ALTER) FUNCTION nameWithSchema '(' (procedureParameter (',' procedureParameter)*)? ')' RETURNS functionReturns
    ;

functionReturns
    : TABLE functionOptions? AS? RETURN (enclosedQuery | selectStatement | commonTableExpressionSet)
    | variableDeclarationBase functionOptions? AS? queryStatements
    | routineParameterType functionOptions? AS? queryStatements
    ;

functionOptions
    : WITH procedureOption (',' procedureOption)*
    | WITH functionOption (',' functionOption)*
    ;

functionOption
    : RETURNS NULL ON NULL INPUT
    | CALLED ON NULL INPUT
    | INLINE '=' switchState
    ;

triggerStatement
    : (CREATE (OR ALTER)? | ALTER) TRIGGER nameWithSchema ON (objectName | DATABASE | ALL SERVER) (WITH triggerOption (',' triggerOption)*)? (FOR | AFTER | INSTEAD OF) triggerEvent (',' triggerEvent)* (WITH APPEND)? (NOT FOR REPLICATION)? AS queryStatements
    ;

triggerOption
    : ENCRYPTION
    | NATIVE_COMPILATION
    | SCHEMABINDING
    | executeAsClause
    ;

triggerEvent
    : INSERT
    | UPDATE
    | DELETE
    | identifier
    ;

createViewStatement
    : CREATE (OR ALTER)? VIEW nameWithSchema ('(' identifierList ')')? (WITH viewOption (',' viewOption)*)? AS (selectStatement | commonTableExpressionSet) (WITH CHECK OPTION)?
    ;

alterViewStatement
    : ALTER VIEW nameWithSchema ('(' identifierList ')')? (WITH viewOption (',' viewOption)*)? AS (selectStatement | commonTableExpressionSet) (WITH CHECK OPTION)?
    ;

viewOption
    : ENCRYPTION
    | SCHEMABINDING
    | VIEW_METADATA
    ;

// ---------------------------------------------------------------------------------------------
// DDL
// ---------------------------------------------------------------------------------------------

ddlStatements
    : CREATE createTableStatement
    | CREATE createIndexStatement
    | CREATE createStatisticsStatement
    | CREATE createFulltextIndexStatement
    | CREATE createTypeStatement
    | CREATE createSchemaStatement
    | CREATE createOtherStatement
    | ALTER alterTableStatement
    | ALTER alterIndexStatement
    | ALTER alterFulltextIndexStatement
    | ALTER alterDatabaseStatement
    | ALTER alterOtherStatement
    | DROP dropTableStatement
    | DROP dropViewStatement
    | DROP dropProcedureStatement
    | DROP dropFunctionStatement
    | DROP dropIndexStatement
    | DROP dropStatisticsStatement
    | DROP dropFulltextIndexStatement
    | DROP dropOtherStatement
    | UPDATE updateStatisticsStatement
    ;

// The DDL statements start after CREATE/ALTER/DROP (those belong to ddlStatements).
createTableStatement
    : TABLE nameWithDatabase (AS (FILETABLE | NODE | EDGE))? ('(' tableElement (',' tableElement)* ','? ')')? tableStorageOption* (WITH '(' tableOption (',' tableOption)* ')')? tableStorageOption*
    ;

tableElement
    : tableColumnDefinition
    | tableConstraint
    | tableIndex
    | PERIOD FOR SYSTEM_TIME '(' identifier ',' identifier ')'
    ;

tableColumnDefinition
    : identifier ordinalColumnDefinition
    | identifier computedColumnDefinition
    ;

ordinalColumnDefinition
    : typedColumnDefinition
    ;

typedColumnDefinition
    : sqlType columnDefinitionParameterEx*
    ;

computedColumnDefinition
    : AS expression (PERSISTED nullable?)? computedColumnOptions?
    ;

computedColumnOptions
    : (CONSTRAINT constraintName)? columnKey
    | (CONSTRAINT constraintName)? referencesConstraintOption
    | (CONSTRAINT constraintName)? CHECK NOT_FOR_REPLICATION? '(' expression ')'
    ;

columnDefinitionParameterEx
    : columnDefinitionParameter
    | columnConstraint
    | INDEX identifier columnIndex
    ;

columnDefinitionParameter
    : nullableWithConstraint
    | namedDefaultConstraint
    | COLLATE identifier
    | FILESTREAM
    | SPARSE
    | ROWGUIDCOL
    | IDENTITY ('(' signedNumber ',' signedNumber ')')? (NOT FOR REPLICATION)?
    | MASKED WITH '(' FUNCTION '=' stringLiteral ')'
    | GENERATED ALWAYS AS (ROW | TRANSACTION_ID | SEQUENCE_NUMBER) (START | END)
    | ENCRYPTED WITH '(' bulkOption (',' bulkOption)* ')'
    ;

nullableWithConstraint
    : (CONSTRAINT constraintName)? nullable
    ;

namedDefaultConstraint
    : (CONSTRAINT constraintName)? DEFAULT expressionBase (WITH VALUES)?
    ;

columnConstraint
    : (CONSTRAINT constraintName)? columnKey
    | (CONSTRAINT constraintName)? CHECK (NOT FOR REPLICATION)? '(' expression ')'
    | (CONSTRAINT constraintName)? (FOREIGN KEY)? referencesConstraintOption
    ;

columnKey
    : PRIMARY KEY columnPrimaryKey
    | UNIQUE columnUniqueKey
    ;

// PRIMARY KEY/UNIQUE are in columnKey: these start at the index type, when one is given.
columnPrimaryKey
    : indexType? HASH? (WITH FILLFACTOR '=' DecimalNumber | WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

columnUniqueKey
    : indexType? HASH? (WITH FILLFACTOR '=' DecimalNumber | WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

columnIndex
    : indexType? HASH? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

referencesConstraintOption
    : REFERENCES objectName ('(' identifierList ')')? referentialAction* (NOT FOR REPLICATION)?
    ;

referentialAction
    : ON (DELETE | UPDATE) (NO ACTION | CASCADE | SET NULL | SET DEFAULT)
    ;

tableConstraint
    : (CONSTRAINT constraintName)? PRIMARY KEY tablePrimaryKeyDefinition
    | (CONSTRAINT constraintName)? UNIQUE tableUniqueKeyDefinition
    | (CONSTRAINT constraintName)? FOREIGN KEY '(' identifierList ')' referencesConstraintOption
    | (CONSTRAINT constraintName)? CHECK (NOT FOR REPLICATION)? '(' expression ')'
    | (CONSTRAINT constraintName)? CONNECTION '(' identifier TO identifier (',' identifier TO identifier)* ')'
    ;

tablePrimaryKeyDefinition
    : indexType? HASH? '(' indexColumnList ')' (WITH FILLFACTOR '=' DecimalNumber | WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

tableUniqueKeyDefinition
    : indexType? HASH? '(' indexColumnList ')' (WITH FILLFACTOR '=' DecimalNumber | WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

tableIndex
    : INDEX identifier clusteredTableIndex
    | INDEX identifier NONCLUSTERED tableHashIndex
    | INDEX identifier nonclusteredTableIndex
    | INDEX identifier uniqueTableIndex
    ;

clusteredTableIndex
    : CLUSTERED COLUMNSTORE (ORDER '(' identifierList ')')? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    | CLUSTERED '(' indexColumnList ')' (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

nonclusteredTableIndex
    : NONCLUSTERED? COLUMNSTORE? '(' indexColumnList ')' (INCLUDE '(' identifierList ')')? (WHERE indexFilter)? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

uniqueTableIndex
    : UNIQUE indexType? '(' indexColumnList ')' (INCLUDE '(' identifierList ')')? (WHERE indexFilter)? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

tableHashIndex
    : HASH '(' identifierList ')' WITH '(' BUCKET_COUNT '=' DecimalNumber ')'
    ;

indexType
    : CLUSTERED
    | NONCLUSTERED
    ;

indexColumnList
    : indexColumn (',' indexColumn)*
    ;

indexColumn
    : identifier (ASC | DESC)?
    ;

indexOption
    : (identifier | FILLFACTOR) ('=' (signedNumber | switchState | identifier | stringLiteral | NONE | ROW | PAGE | DecimalNumber MINUTES))?
    | identifier '=' '(' indexOption (',' indexOption)* ')'
    | DATA_COMPRESSION '=' (NONE | ROW | PAGE | COLUMNSTORE | COLUMNSTORE_ARCHIVE) (ON PARTITIONS '(' expressionList ')')?
    ;

indexOnClause
    : ON identifier ('(' identifier ')')?
    | ON DEFAULT
    | ON stringLiteral
    ;

tableStorageOption
    : ON (identifier ('(' identifier ')')? | DEFAULT | stringLiteral)
    | TEXTIMAGE_ON (identifier | DEFAULT | stringLiteral)
    | FILESTREAM_ON (identifier | DEFAULT | stringLiteral)
    ;

tableOption
    : LEDGER '=' ON ('(' ledgerOption (',' ledgerOption)* ')')?
    | SYSTEM_VERSIONING '=' ON ('(' HISTORY_TABLE '=' objectName (',' DATA_CONSISTENCY_CHECK '=' switchState)? (',' HISTORY_RETENTION_PERIOD '=' identifier)? ')')?
    | indexOption
    ;

ledgerOption
    : LEDGER_VIEW '=' ledgerView
    | APPEND_ONLY '=' switchState
    ;

ledgerView
    : nameWithSchema ('(' bulkOption (',' bulkOption)* ')')?
    ;

createIndexStatement
    : relationalIndexDefinition
    | columnstoreIndexDefinition
    | xmlIndexDefinition
    ;

relationalIndexDefinition
    : UNIQUE? indexType? commonIndexDefinition '(' indexColumnList ')' (INCLUDE '(' identifierList ')')? (WHERE indexFilter)? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause? (FILESTREAM_ON (identifier | stringLiteral))?
    ;

columnstoreIndexDefinition
    : indexType? COLUMNSTORE commonIndexDefinition ('(' identifierList ')')? (ORDER '(' identifierList ')')? (WHERE indexFilter)? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

xmlIndexDefinition
    : PRIMARY? XML INDEX identifier ON objectName '(' identifier ')' (USING XML INDEX identifier (FOR (VALUE | PATH | PROPERTY))?)? (WITH '(' indexOption (',' indexOption)* ')')?
    | SPATIAL INDEX identifier ON objectName '(' identifier ')' (USING identifier)? (WITH '(' indexOption (',' indexOption)* ')')? indexOnClause?
    ;

commonIndexDefinition
    : INDEX identifier ON nameWithDatabase
    ;

indexFilter
    : indexFilterPredicate (AND indexFilterPredicate)*
    ;

indexFilterPredicate
    : identifier indexFilterOperation
    | '(' indexFilter ')'
    ;

indexFilterOperation
    : IS NOT? indexFilterValue
    | NOT? IN '(' indexFilterValue (',' indexFilterValue)* ')'
    | comparisonOperator indexFilterValue
    ;

indexFilterValue
    : constantValue
    | ('-' | '+') indexFilterValue
    | '(' indexFilterValue ')'
    ;

createStatisticsStatement
    : STATISTICS identifier ON objectName '(' identifierList ')' (WHERE indexFilter)? (WITH statisticsOption (',' statisticsOption)*)?
    ;

updateStatisticsStatement
    : STATISTICS objectName (identifier | '(' identifierList ')')? (WITH statisticsOption (',' statisticsOption)*)?
    ;

statisticsOption
    : FULLSCAN
    | SAMPLE expressionBase (PERCENT | ROWS)
    | RESAMPLE
    | NORECOMPUTE
    | INCREMENTAL '=' switchState
    | identifier ('=' (signedNumber | switchState | identifier))?
    ;

dropStatisticsStatement
    : STATISTICS dropStatisticsName (',' dropStatisticsName)*
    ;

dropStatisticsName
    : twoOrThreePartName
    ;

createFulltextIndexStatement
    : FULLTEXT INDEX ON objectName ('(' fulltextColumn (',' fulltextColumn)* ')')? KEY INDEX identifier (ON identifier | ON '(' identifierList ')')? (WITH '(' indexOption (',' indexOption)* ')' | WITH indexOption (',' indexOption)*)?
    ;

fulltextColumn
    : identifier (TYPE COLUMN identifier)? (LANGUAGE (signedNumber | stringLiteral))? STATISTICAL_SEMANTICS?
    ;

alterFulltextIndexStatement
    : FULLTEXT INDEX ON objectName alterFulltextAction
    ;

alterFulltextAction
    : ENABLE
    | DISABLE
    | SET identifier (ON | OFF | '=' identifier)
    | ADD '(' fulltextColumn (',' fulltextColumn)* ')' (WITH NO POPULATION)?
    | ALTER COLUMN identifier (ADD | DROP) STATISTICAL_SEMANTICS (WITH NO POPULATION)?
    | DROP '(' identifierList ')' (WITH NO POPULATION)?
    | START (FULL | INCREMENTAL | UPDATE) POPULATION
    | (STOP | PAUSE | RESUME) POPULATION
    ;

dropFulltextIndexStatement
    : FULLTEXT INDEX ON objectName
    ;

alterIndexStatement
    : INDEX (identifier | ALL) ON objectName alterIndexAction
    ;

alterIndexAction
    : REBUILD (PARTITION '=' (ALL | DecimalNumber))? (WITH '(' indexOption (',' indexOption)* ')')?
    | REORGANIZE (PARTITION '=' DecimalNumber)? (WITH '(' indexOption (',' indexOption)* ')')?
    | DISABLE
    | SET '(' indexOption (',' indexOption)* ')'
    | RESUME (WITH '(' indexOption (',' indexOption)* ')')?
    | PAUSE
    | ABORT
    ;

dropIndexStatement
    : INDEX (IF EXISTS)? dropIndexCompatibilityForm
    | INDEX (IF EXISTS)? dropRelationalXmlIndexOnClause (',' dropRelationalXmlIndexOnClause)*
    ;

dropIndexCompatibilityForm
    : compatibilityIndexName (',' compatibilityIndexName)*
    ;

compatibilityIndexName
    : twoOrThreePartName
    ;

dropRelationalXmlIndexOnClause
    : identifier ON objectName (WITH '(' indexOption (',' indexOption)* ')')?
    ;

dropTableStatement
    : TABLE (IF EXISTS)? nameWithDatabaseList
    ;

dropViewStatement
    : VIEW (IF EXISTS)? nameWithDatabaseList
    ;

dropProcedureStatement
    : (PROC | PROCEDURE) (IF EXISTS)? nameWithSchema (',' nameWithSchema)*
    ;

dropFunctionStatement
    : FUNCTION (IF EXISTS)? nameWithSchema (',' nameWithSchema)*
    ;

dropOtherStatement
    : (TRIGGER | SCHEMA | TYPE | SYNONYM | SEQUENCE | DEFAULT | RULE | USER | ROLE | LOGIN | ASSEMBLY | DATABASE) (IF EXISTS)? nameWithSchema (',' nameWithSchema)* (ON (DATABASE | ALL SERVER))?
    ;

createTypeStatement
    : TYPE nameWithSchema FROM aliasTypeDefinition
    | TYPE nameWithSchema AS TABLE '(' tableTypeElement (',' tableTypeElement)* ','? ')' (WITH '(' indexOption (',' indexOption)* ')')?
    | TYPE nameWithSchema EXTERNAL NAME identifier ('.' identifier)*
    ;

aliasTypeDefinition
    : sqlType nullable?
    ;

tableTypeElement
    : tableTypeColumnDefinition
    | tableTypeConstraint
    | INDEX identifier tableTypeIndex
    ;

tableTypeColumnDefinition
    : identifier tableTypeOrdinalColumnDefinition
    | identifier AS expression (PERSISTED)? tableTypeColumnParameters*
    ;

tableTypeOrdinalColumnDefinition
    : sqlType tableTypeColumnParameters*
    ;

tableTypeColumnParameters
    : nullable
    | COLLATE identifier
    | DEFAULT expressionBase
    | IDENTITY ('(' signedNumber ',' signedNumber ')')?
    | ROWGUIDCOL
    | tableTypeColumnKeyOptions
    | CHECK '(' expression ')'
    ;

tableTypeColumnKeyOptions
    : (PRIMARY KEY | UNIQUE | INDEX identifier) indexType? HASH? (WITH '(' indexOption (',' indexOption)* ')')?
    ;

tableTypeConstraint
    : (PRIMARY KEY | UNIQUE) tableTypeKeyOptions
    | CHECK '(' expression ')'
    ;

tableTypeKeyOptions
    : indexType? HASH? '(' indexColumnList ')' (WITH '(' indexOption (',' indexOption)* ')')?
    ;

tableTypeIndex
    : UNIQUE? indexType? HASH? '(' indexColumnList ')' (INCLUDE '(' identifierList ')')? (WITH '(' indexOption (',' indexOption)* ')')?
    ;

createSchemaStatement
    : SCHEMA identifier (AUTHORIZATION identifier)?
    ;

createOtherStatement
    : (SYNONYM nameWithSchema FOR objectName)
    | (SEQUENCE nameWithSchema (AS sqlType)? sequenceOption*)
    | (DEFAULT | RULE) nameWithSchema AS expression
    | (ROLE identifier (AUTHORIZATION identifier)?)
    | (USER identifier ((FOR | FROM) LOGIN identifier | WITHOUT LOGIN)? (WITH bulkOption (',' bulkOption)*)?)
    | (LOGIN identifier (WITH PASSWORD '=' stringLiteral (',' bulkOption)* | FROM (WINDOWS | identifier)))
    | (DATABASE identifier databaseCreateOption*)
    ;

sequenceOption
    : START WITH signedNumber
    | INCREMENT BY signedNumber
    | (MINVALUE | MAXVALUE) signedNumber?
    | NO (MINVALUE | MAXVALUE | CYCLE | CACHE)
    | CYCLE
    | CACHE signedNumber?
    ;

databaseCreateOption
    : CONTAINMENT '=' (NONE | PARTIAL)
    | ON PRIMARY? fileSpec (',' fileSpec)*
    | LOG ON fileSpec (',' fileSpec)*
    | COLLATE identifier
    | WITH bulkOption (',' bulkOption)*
    | FOR (ATTACH | ATTACH_REBUILD_LOG)
    | AS SNAPSHOT OF identifier
    ;

fileSpec
    : '(' bulkOption (',' bulkOption)* ')'
    | FILEGROUP identifier (CONTAINS FILESTREAM)? DEFAULT? fileSpec
    ;

alterTableStatement
    : TABLE nameWithDatabase (WITH (CHECK | NOCHECK))? alterTableAction (',' alterTableAction)*
    ;

alterTableAction
    : ADD alterTableAddElement (',' alterTableAddElement)*
    | ALTER COLUMN identifier alterColumnAlterTableType
    | ALTER COLUMN identifier alterTypedColumnDefinition
    | ALTER COLUMN identifier (ADD | DROP) (ROWGUIDCOL | PERSISTED | NOT FOR REPLICATION | SPARSE | MASKED (WITH '(' FUNCTION '=' stringLiteral ')')?)
    | DROP alterTableDropElement (',' alterTableDropElement)*
    | (CHECK | NOCHECK) CONSTRAINT (ALL | identifierList)
    | (ENABLE | DISABLE) TRIGGER (ALL | identifierList)
    | (ENABLE | DISABLE) CHANGE_TRACKING (WITH '(' TRACK_COLUMNS_UPDATED '=' switchState ')')?
    | switchAlterTableClause
    | SET '(' tableOption (',' tableOption)* ')'
    | REBUILD (PARTITION '=' (ALL | DecimalNumber))? (WITH '(' indexOption (',' indexOption)* ')')?
    ;

alterTableAddElement
    : columnDefaultConstraintAlter
    | alterTableConstraint
    | tableIndex
    | tableColumnDefinition
    | PERIOD FOR SYSTEM_TIME '(' identifier ',' identifier ')'
    ;

alterTableConstraint
    : (CONSTRAINT constraintName)? PRIMARY KEY tablePrimaryKeyDefinition
    | (CONSTRAINT constraintName)? UNIQUE tableUniqueKeyDefinition
    | (CONSTRAINT constraintName)? FOREIGN KEY '(' identifierList ')' referencesConstraintOption
    | (CONSTRAINT constraintName)? CHECK (NOT FOR REPLICATION)? '(' expression ')'
    ;

columnDefaultConstraintAlter
    : (CONSTRAINT constraintName)? DEFAULT expressionBase FOR identifier (WITH VALUES)?
    ;

alterTableDropElement
    : CONSTRAINT? (IF EXISTS)? identifierList
    | COLUMN (IF EXISTS)? identifierList
    | PERIOD FOR SYSTEM_TIME
    ;

alterColumnAlterTableType
    : sqlType nullable?
    ;

alterTypedColumnDefinition
    : sqlType columnDefinitionParametersAlter*
    ;

columnDefinitionParametersAlter
    : columnDefinitionParameter
    | WITH '(' ONLINE '=' switchState ')'
    ;

switchAlterTableClause
    : SWITCH (PARTITION expressionBase)? TO objectName (PARTITION expressionBase)? (WITH '(' bulkOption ')')?
    ;

alterDatabaseStatement
    : DATABASE (identifier | CURRENT) alterDatabaseAction
    ;

alterDatabaseAction
    : SET databaseOption (',' databaseOption)* (WITH (ROLLBACK (AFTER DecimalNumber SECONDS? | IMMEDIATE) | NO_WAIT))?
    | MODIFY FILEGROUP identifier (filegroupUpdatabilityOption | DEFAULT | NAME '=' identifier | AUTOGROW_SINGLE_FILE | AUTOGROW_ALL_FILES)
    | MODIFY NAME '=' identifier
    | MODIFY FILE fileSpec
    | COLLATE identifier
    | ADD (LOG)? FILE fileSpec (',' fileSpec)* (TO FILEGROUP identifier)?
    | ADD FILEGROUP identifier (CONTAINS (FILESTREAM | MEMORY_OPTIMIZED_DATA))?
    | REMOVE (FILE | FILEGROUP) identifier
    ;

databaseOption
    : databaseRecoveryOption
    | filegroupUpdatabilityOption
    | (SINGLE_USER | RESTRICTED_USER | MULTI_USER)
    | (ONLINE | OFFLINE | EMERGENCY)
    | identifier ('=' (signedNumber | switchState | identifier | stringLiteral | FULL | NONE) | switchState)? ('(' bulkOption (',' bulkOption)* ')')?
    ;

databaseRecoveryOption
    : RECOVERY (FULL | BULK_LOGGED | SIMPLE)
    | TORN_PAGE_DETECTION switchState
    | PAGE_VERIFY (CHECKSUM | TORN_PAGE_DETECTION | NONE)
    ;

filegroupUpdatabilityOption
    : READONLY
    | READWRITE
    | READ_ONLY
    | READ_WRITE
    ;

alterOtherStatement
    : (SCHEMA identifier TRANSFER (identifier DoubleColon)? objectName)
    | (AUTHORIZATION ON (identifier DoubleColon)? objectName TO identifier)
    | (ROLE identifier (ADD | DROP) MEMBER identifier)
    | (ROLE identifier WITH NAME '=' identifier)
    | (USER identifier WITH bulkOption (',' bulkOption)*)
    | (LOGIN identifier (ENABLE | DISABLE | WITH bulkOption (',' bulkOption)*))
    | (SEQUENCE nameWithSchema (RESTART (WITH signedNumber)? | sequenceOption)*)
    ;

// ---------------------------------------------------------------------------------------------
// Permissions
// ---------------------------------------------------------------------------------------------

grantStatement
    : GRANT permissionStatementBody TO principalList (WITH GRANT OPTION)? (AS identifier)?
    ;

denyStatement
    : DENY permissionStatementBody TO principalList CASCADE? (AS identifier)?
    ;

revokeStatement
    : REVOKE (GRANT OPTION FOR)? permissionStatementBody (TO | FROM) principalList CASCADE? (AS identifier)?
    ;

permissionStatementBody
    : (ALL PRIVILEGES? | permission (',' permission)*) (ON (securableClass DoubleColon)? objectName ('(' identifierList ')')?)?
    ;

permission
    : permissionWord+ ('(' identifierList ')')?
    ;

permissionWord
    : SELECT | INSERT | UPDATE | DELETE | EXECUTE | EXEC | REFERENCES | ALTER | CONTROL | CREATE | VIEW
    | TAKE | OWNERSHIP | IMPERSONATE | CONNECT | BACKUP | SHOWPLAN | SUBSCRIBE | UNMASK | ANY | DEFINITION
    | DATABASE | TABLE | PROCEDURE | FUNCTION | SCHEMA | TYPE | USER | ROLE | LOGIN | SERVER | STATE
    | TRUNCATE | SEND | RECEIVE | identifier
    ;

securableClass
    : OBJECT | SCHEMA | TYPE | DATABASE | ROLE | USER | LOGIN | SERVER | ASSEMBLY | identifier
    ;

principalList
    : principal (',' principal)*
    ;

principal
    : identifier
    | PUBLIC
    ;

// ---------------------------------------------------------------------------------------------
// DBCC
// ---------------------------------------------------------------------------------------------

dbccStatement
    : DBCC dbccStatements
    ;

// Each DBCC statement starts at its command word (DBCC itself belongs to dbccStatement).
dbccStatements
    : checkidentStatement
    | cleantableStatement
    | dbreindexStatement
    | showStatisticsStatement
    | showcontigStatement
    | updateusageStatement
    | checktableStatement
    | checkconstraintsStatement
    | indexdefragStatement
    | pintableStatement
    | dbccOtherStatement
    ;

checkidentStatement
    : CHECKIDENT '(' checkidentTableName (',' (NORESEED | RESEED (',' signedNumber)?))? ')' dbccWithOptions?
    ;

checkidentTableName
    : objectName
    | variableString
    ;

cleantableStatement
    : CLEANTABLE '(' dbccObjectIdentifier ',' tablename=dbccObjectIdentifier (',' signedNumber)? ')' dbccWithOptions?
    ;

dbreindexStatement
    : DBREINDEX '(' tablename=dbccObjectIdentifier (',' dbccObjectIdentifier (',' signedNumber)?)? ')' dbccWithOptions?
    ;

showStatisticsStatement
    : SHOW_STATISTICS '(' tablename=dbccObjectIdentifier ',' dbccObjectIdentifier ')' dbccWithOptions?
    ;

showcontigStatement
    : SHOWCONTIG ('(' tablename=dbccObjectIdentifier (',' dbccObjectIdentifier)? ')')? dbccWithOptions?
    ;

updateusageStatement
    : UPDATEUSAGE '(' dbccObjectIdentifier (',' tablename=dbccObjectIdentifier (',' dbccObjectIdentifier)?)? ')' dbccWithOptions?
    ;

// In the four statements below the table is the only dbccObjectIdentifier child; the other
// arguments are dbccArgument.
checktableStatement
    : CHECKTABLE '(' dbccObjectIdentifier (',' dbccArgument)* ')' dbccWithOptions?
    ;

checkconstraintsStatement
    : CHECKCONSTRAINTS ('(' dbccObjectIdentifier ')')? dbccWithOptions?
    ;

indexdefragStatement
    : INDEXDEFRAG '(' dbccArgument ',' dbccObjectIdentifier (',' dbccArgument (',' dbccArgument)?)? ')' dbccWithOptions?
    ;

pintableStatement
    : (PINTABLE | UNPINTABLE) '(' dbccArgument ',' dbccObjectIdentifier ')'
    ;

dbccOtherStatement
    : dbccCommandName ('(' (dbccArgument (',' dbccArgument)*)? ')')? dbccWithOptions?
    ;

dbccCommandName
    : CONCURRENCYVIOLATION | FREEPROCCACHE | DROPCLEANBUFFERS | FREESYSTEMCACHE | FREESESSIONCACHE
    | CHECKDB | CHECKALLOC | CHECKCATALOG | CHECKFILEGROUP | SHRINKDATABASE | SHRINKFILE | SQLPERF
    | TRACEON | TRACEOFF | TRACESTATUS | INPUTBUFFER | OUTPUTBUFFER | OPENTRAN | USEROPTIONS | HELP
    | identifier
    ;

dbccArgument
    : dbccObjectIdentifier
    | '-' DecimalNumber
    | NOINDEX
    | REPAIR_ALLOW_DATA_LOSS
    | REPAIR_FAST
    | REPAIR_REBUILD
    | identifier
    ;

dbccObjectIdentifier
    : identifier
    | stringLiteral
    | DecimalNumber
    | UserVariable
    ;

dbccWithOptions
    : WITH dbccOption (',' dbccOption)*
    ;

dbccOption
    : identifier ('=' (DecimalNumber | identifier))?
    ;

// ---------------------------------------------------------------------------------------------
// BACKUP and RESTORE
// ---------------------------------------------------------------------------------------------

backupStatement
    : BACKUP (DATABASE | LOG) (identifier | UserVariable) backupFileOrGroup* (TO backupDevice (',' backupDevice)*)? (MIRROR TO backupDevice (',' backupDevice)*)* (WITH backupDatabaseParameter (',' backupDatabaseParameter)*)?
    | BACKUP (CERTIFICATE | MASTER KEY | SERVICE MASTER KEY) identifier? TO FILE '=' stringLiteral (WITH bulkOption (',' bulkOption)*)?
    ;

backupFileOrGroup
    : (FILE | FILEGROUP) '=' (stringLiteral | UserVariable) ','?
    | READ_WRITE_FILEGROUPS ','?
    ;

backupDevice
    : (DISK | TAPE | URL) '=' (stringLiteral | UserVariable)
    | identifier
    | UserVariable
    ;

backupDatabaseParameter
    : backupRestoreParameter
    ;

restoreStatement
    : RESTORE (DATABASE | LOG) (identifier | UserVariable) backupFileOrGroup* (FROM backupDevice (',' backupDevice)*)? (WITH restoreLogParameter (',' restoreLogParameter)*)?
    | RESTORE (LABELONLY | HEADERONLY | FILELISTONLY) FROM backupDevice (',' backupDevice)* (WITH restoreLabelonlyParameter (',' restoreLabelonlyParameter)*)?
    | RESTORE VERIFYONLY FROM backupDevice (',' backupDevice)* (WITH restoreVerifyonlyParameter (',' restoreVerifyonlyParameter)*)?
    ;

restoreLogParameter
    : backupRestoreParameter
    ;

restoreLabelonlyParameter
    : backupRestoreParameter
    ;

restoreVerifyonlyParameter
    : backupRestoreParameter
    ;

backupRestoreParameter
    : (PASSWORD | MEDIAPASSWORD | NAME | DESCRIPTION | MEDIANAME | MEDIADESCRIPTION | STOPAT | STANDBY | BLOCKSIZE | BUFFERCOUNT | MAXTRANSFERSIZE | EXPIREDATE | RETAINDAYS | FILE) '=' (stringLiteral | UserVariable | signedNumber)
    | MOVE (stringLiteral | UserVariable) TO (stringLiteral | UserVariable)
    | STATS ('=' signedNumber)?
    | (STOPATMARK | STOPBEFOREMARK) '=' stringLiteral (AFTER stringLiteral)?
    | ENCRYPTION '(' bulkOption (',' bulkOption)* ')'
    | identifier ('=' (stringLiteral | UserVariable | signedNumber | identifier))?
    ;

// ---------------------------------------------------------------------------------------------
// Identifiers
// ---------------------------------------------------------------------------------------------

identifier
    : Identifier
    | QuotedIdentifier
    | nonReservedKeyword
    ;

// NON-RESERVED KEYWORDS (generated list below, keep the marker lines)
nonReservedKeyword
    : ABORT | ABSENT | ABSOLUTE | ACTION | AFTER | ALWAYS | ANSI_DEFAULTS | ANSI_NULL_DFLT_OFF
    | ANSI_NULL_DFLT_ON | ANSI_NULLS | ANSI_PADDING | ANSI_WARNINGS | APPEND | APPEND_ONLY | APPLY | APPROX_COUNT_DISTINCT
    | ARITHABORT | ARITHIGNORE | ASSEMBLY | AT | ATTACH | ATTACH_REBUILD_LOG | AUTO | AUTOGROW_ALL_FILES
    | AUTOGROW_SINGLE_FILE | AVG | BASE64 | BIGINT | BINARY | BIT | BLOCKSIZE | BUCKET_COUNT
    | BUFFERCOUNT | BULK_LOGGED | CACHE | CALLED | CALLER | CAST | CATCH | CERTIFICATE
    | CHANGE_TRACKING | CHANGES | CHANGETABLE | CHAR | CHARACTER | CHECKALLOC | CHECKCATALOG | CHECKCONSTRAINTS
    | CHECKDB | CHECKFILEGROUP | CHECKIDENT | CHECKSUM | CHECKSUM_AGG | CHECKTABLE | CLEANTABLE | COLUMNSTORE
    | COLUMNSTORE_ARCHIVE | COMMITTED | CONCAT | CONCAT_NULL_YIELDS_NULL | CONCURRENCYVIOLATION | CONNECT | CONNECTION | CONTAINED
    | CONTAINMENT | CONTENT | CONTEXT_INFO | CONTROL | CONVERSATION | COOKIE | COUNT | COUNT_BIG
    | CUBE | CURSOR_CLOSE_ON_COMMIT | CYCLE | DATA | DATA_COMPRESSION | DATA_CONSISTENCY_CHECK | DATE | DATEFIRST
    | DATEFORMAT | DATETIME | DATETIME2 | DATETIMEOFFSET | DBREINDEX | DEADLOCK_PRIORITY | DEC | DECIMAL
    | DEFINITION | DELAY | DELAYED_DURABILITY | DELETED | DESCRIPTION | DISABLE | DOCUMENT | DROPCLEANBUFFERS
    | DYNAMIC | EDGE | ELEMENTS | EMERGENCY | ENABLE | ENCRYPTED | ENCRYPTION | EXPAND
    | EXPIREDATE | EXPLICIT | EXTERNALPUSHDOWN | FAST | FAST_FORWARD | FASTFIRSTROW | FILEGROUP | FILELISTONLY
    | FILESTREAM | FILESTREAM_ON | FILETABLE | FIPS_FLAGGER | FIRST | FLOAT | FMTONLY | FOLLOWING
    | FORCE | FORCED | FORCEPLAN | FORCESCAN | FORCESEEK | FORWARD_ONLY | FREEPROCCACHE | FREESESSIONCACHE
    | FREESYSTEMCACHE | FULLSCAN | FULLTEXT | GENERATED | GEOGRAPHY | GEOMETRY | GET | GLOBAL
    | GROUPING | GROUPING_ID | HASH | HEADERONLY | HELP | HIERARCHYID | HIGH | HINT
    | HISTORY_RETENTION_PERIOD | HISTORY_TABLE | IGNORE_CONSTRAINTS | IGNORE_TRIGGERS | IMAGE | IMMEDIATE | IMPERSONATE | IMPLICIT_TRANSACTIONS
    | INCLUDE | INCLUDE_NULL_VALUES | INCREMENT | INCREMENTAL | INDEXDEFRAG | INLINE | INPUT | INPUTBUFFER
    | INSENSITIVE | INSERTED | INSTEAD | INT | INTEGER | IO | ISOLATION | JSON
    | KEEP | KEEPDEFAULTS | KEEPFIXED | KEEPIDENTITY | KEYSET | LABELONLY | LANGUAGE | LAST
    | LEDGER | LEDGER_VIEW | LEVEL | LOCAL | LOCK_TIMEOUT | LOG | LOGIN | LOOP
    | LOW | MARK | MASKED | MASTER | MATCHED | MAX | MAXDOP | MAXRECURSION
    | MAXTRANSFERSIZE | MAXVALUE | MEDIADESCRIPTION | MEDIANAME | MEDIAPASSWORD | MEMBER | MEMORY_OPTIMIZED_DATA | MIN
    | MINUTES | MINVALUE | MIRROR | MODEL | MODIFY | MONEY | MOVE | MULTI_USER
    | NAME | NATIVE_COMPILATION | NCHAR | NEXT | NO | NO_BROWSETABLE | NO_WAIT | NOCOUNT
    | NODE | NOEXEC | NOEXPAND | NOINDEX | NOLOCK | NONE | NORECOMPUTE | NORESEED
    | NORESET | NORMAL | NOT_FOR_REPLICATION | NOWAIT | NTEXT | NUMERIC | NUMERIC_ROUNDABORT | NVARCHAR
    | OBJECT | OFFLINE | OFFSET | ONLINE | ONLY | OPENJSON | OPENTRAN | OPTIMISTIC
    | OPTIMIZE | OUT | OUTPUT | OUTPUTBUFFER | OVERRIDE | OWNER | OWNERSHIP | PAGE
    | PAGE_VERIFY | PAGLOCK | PARAMETERIZATION | PARSE | PARSEONLY | PARTIAL | PARTITION | PARTITIONS
    | PASSWORD | PATH | PAUSE | PERIOD | PERSISTED | PINTABLE | POPULATION | PRECEDING
    | PREDICT | PRIOR | PRIVILEGES | PROFILE | PROPERTY | QUERY_GOVERNOR_COST_LIMIT | QUERYTRACEON | QUOTED_IDENTIFIER
    | RANGE | RAW | READ_ONLY | READ_WRITE | READ_WRITE_FILEGROUPS | READCOMMITTED | READCOMMITTEDLOCK | READONLY
    | READPAST | READUNCOMMITTED | READWRITE | REAL | REBUILD | RECEIVE | RECOMPILE | RECOVERY
    | RELATIVE | REMOTE | REMOTE_PROC_TRANSACTIONS | REMOVE | REORGANIZE | REPAIR_ALLOW_DATA_LOSS | REPAIR_FAST | REPAIR_REBUILD
    | REPEATABLE | REPEATABLEREAD | RESAMPLE | RESEED | RESTART | RESTRICTED_USER | RESULT | RESUME
    | RETAINDAYS | RETURNS | ROBUST | ROLE | ROLLUP | ROOT | ROW | ROWLOCK
    | ROWS | ROWVERSION | RUNTIME | SAMPLE | SCHEMABINDING | SCROLL | SCROLL_LOCKS | SECONDS
    | SELF | SEND | SEQUENCE | SEQUENCE_NUMBER | SERIALIZABLE | SERVER | SERVICE | SETERROR
    | SETS | SHOW_STATISTICS | SHOWCONTIG | SHOWPLAN | SHOWPLAN_ALL | SHOWPLAN_TEXT | SHOWPLAN_XML | SHRINKDATABASE
    | SHRINKFILE | SIMPLE | SINGLE_BLOB | SINGLE_CLOB | SINGLE_NCLOB | SINGLE_USER | SMALLDATETIME | SMALLINT
    | SMALLMONEY | SNAPSHOT | SOURCE | SPARSE | SPATIAL | SPATIAL_WINDOW_MAX_CELLS | SQL_VARIANT | SQLPERF
    | STANDBY | START | STATE | STATIC | STATISTICAL_SEMANTICS | STATS | STATUSONLY | STDEV
    | STDEVP | STOP | STOPAT | STOPATMARK | STOPBEFOREMARK | STRING_AGG | SUBSCRIBE | SUM
    | SWITCH | SYNONYM | SYSNAME | SYSTEM | SYSTEM_TIME | SYSTEM_VERSIONING | TABLOCK | TABLOCKX
    | TAKE | TAPE | TARGET | TEXT | TEXTIMAGE_ON | THROW | TIES | TIME
    | TIMEOUT | TIMESTAMP | TINYINT | TORN_PAGE_DETECTION | TRACEOFF | TRACEON | TRACESTATUS | TRACK_COLUMNS_UPDATED
    | TRANSACTION_ID | TRANSFER | TRY | TRY_CAST | TRY_PARSE | TYPE | TYPE_WARNING | UNBOUNDED
    | UNCOMMITTED | UNDEFINED | UNIQUEIDENTIFIER | UNKNOWN | UNMASK | UNPINTABLE | UPDATEUSAGE | UPDLOCK
    | URL | USER_NAME | USEROPTIONS | USING | VALUE | VAR | VARBINARY | VARCHAR
    | VARP | VERIFYONLY | VERSION | VIEW_METADATA | VIEWS | WINDOWS | WITHIN | WITHOUT
    | WITHOUT_ARRAY_WRAPPER | WORK | XACT_ABORT | XLOCK | XML | XMLDATA | XMLNAMESPACES | XMLSCHEMA
    | XSINIL | ZONE
    ;
// END NON-RESERVED KEYWORDS
