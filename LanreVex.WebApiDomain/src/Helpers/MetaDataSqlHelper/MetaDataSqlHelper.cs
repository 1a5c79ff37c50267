/*
 * Splits SQL text into a tree of parenthesised groups, lets callers attach conditions to any
 * group, and rebuilds the SQL with those conditions merged into each group's WHERE clause.
 * BuildExpressionTree recurses at each '(' outside a string literal and leaves a '{exp-#n}'
 * placeholder in the parent group. RebuildSql adds each group's conditions to its own text, then
 * splices the children back in. Values never enter the text: BuildSQL writes @Field_index
 * placeholders, and EvalCriteriaParamValue gives the value to bind.
 */
using LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Helpers.MetaDataSqlHelper
{
    /// <summary>
    /// One parenthesised group, or the whole text at the root. Statement keeps the original
    /// characters, including nested groups. Expression holds the same text with each child replaced
    /// by '{exp-#n}' (n is the child's index in Children) and with runs of spaces collapsed. For a
    /// nested group, End is the index of its closing ')'.
    /// </summary>
    public class CriteriaExpression
    {
        public int Start { get; set; } = -1;
        public int End { get; set; } = -1;
        public string Statement { get; set; }
        public string Expression { get; set; }
        
        public List<CriteriaExpression> Children { get; set; } = new List<CriteriaExpression>();
        
        private List<CriteriaParam> _criteriaParams { get; set; } = new List<CriteriaParam>();
        private readonly CriteriaSyntax _syntax;
        
        public CriteriaExpression(CriteriaSyntax syntax)
        {
            _syntax = syntax;
        }
        
        public string BuildSQL()
        {
            string res = "";
            
            for (int i = 0; i<_criteriaParams.Count; i++)
            {
                var param = _criteriaParams[i];
                string lop = _syntax.LOPSymbol(param.LOP);
                string op = _syntax.OPSymbol(param.OP);
                string pv = param.OP == CriteriaOperator.IS_NULL || param.OP == CriteriaOperator.NOT_NULL ? "" : _syntax.ParamValue(param, i);
                // IS_NULL and NOT_NULL get no "@Field" placeholder after the operator.
                res += $"{(i > 0 && lop != null ? " " + lop + " " : "")}{param.Field} {op} {pv}";
            }

            return res;
        }
        
        /// <summary>
        /// Returns the same node so calls can be chained. Field is written into the SQL verbatim,
        /// so it must name a column visible in this group's query.
        /// </summary>
        public CriteriaExpression Where(CriteriaParam param)
        {
            _criteriaParams.Add(param);
            return this;
        }
    }
    
    /// <summary>
    /// Expected call order: Parse, then add conditions through Expression.Where on the root or its
    /// Children, then RebuildSql. Calling Parse again builds a fresh tree and drops any conditions
    /// added to the old one.
    /// </summary>
    public class CriteriaParser
    {
        readonly string _sql;
        readonly CriteriaSyntax _syntax;
        private CriteriaExpression _exp;
        
        public CriteriaExpression Expression { get { return _exp; } }
        
        public CriteriaParser(string sql)
        {
            _sql = sql;
            _syntax = new CriteriaSyntax();
        }
        
        public CriteriaParser Parse()
        {
            _exp = BuildExpressionTree();
            return this;
        }
        
        /// <summary>
        /// If Parse was not called, the new tree has no conditions, so each group returns its
        /// Expression unchanged and only the placeholders are filled back in.
        /// </summary>
        public string RebuildSql()
        {
            if(_exp == null)
            {
                Parse();
            }
            return RebuildSqlFromExpression(_exp);
        }
        
        public static object EvalCriteriaParamValue(CriteriaParam param)
        {
            return CriteriaSyntax.EvalCriteriaParamValue(param);
        }
        
        /// <summary>
        /// Maps operator text to CriteriaOperator by exact, case-sensitive match. "NULL" and "IS
        /// NULL" both give IS_NULL. Any other text, such as lower-case "like", throws.
        /// </summary>
        public static CriteriaOperator EvalOP(string op)
        {
            switch (op)
            {
                case "=":
                    return CriteriaOperator.EQ;
                case ">":
                    return CriteriaOperator.GT;
                case "<":
                    return CriteriaOperator.LT;
                case ">=":
                    return CriteriaOperator.GTE;
                case "<=":
                    return CriteriaOperator.LTE;
                case "<>":
                    return CriteriaOperator.NOT;
                case "NULL":
                case "IS NULL":
                    return CriteriaOperator.IS_NULL;
                case "NOT NULL":
                case "IS NOT NULL":
                    return CriteriaOperator.NOT_NULL;
                case "LIKE":
                    return CriteriaOperator.LIKE;
                case "LIKE_START":
                    return CriteriaOperator.LIKE_START;
                case "LIKE_END":
                    return CriteriaOperator.LIKE_END;
                default:
                    throw new Exception("Unsupported criteria operator "+op);
            }
        }
        /// <summary>
        /// Only the exact text "OR" gives OR; anything else, including null, gives AND.
        /// EvalParamType works the same way for "STRING".
        /// </summary>
        public static CriteriaLogicOperator EvalLOP(string lop)
        {
            switch (lop)
            {
                case "OR":
                    return CriteriaLogicOperator.OR;
                case "AND":
                default:
                    return CriteriaLogicOperator.AND;
            }
        }
        
        public static CriteriaParamType EvalParamType(string type)
        {
            switch (type)
            {
                case "STRING":
                    return CriteriaParamType.STRING;
                case "ANY":
                default:
                    return CriteriaParamType.ANY;
            }
        }
        
        /// <summary>
        /// Builds one node starting at position. ln and ch carry the line and column counters into
        /// recursive calls, so error messages report positions in the whole text.
        /// </summary>
        CriteriaExpression BuildExpressionTree(int ln = 0, int ch = 0, int position = 0)
        {
            var exp = new CriteriaExpression(_syntax);
            exp.Start = position;
            
            string lastChar = null;
            
            bool inStringScope = false;
            int stringStartPos = -1;
            int stringStartChar = -1;
            string stringScopeSymbol = null;
            
            bool inExpressionScope = false;
            int expressionStartPos = -1;
            int expressionStartChar = -1;
            
            for (int i = position; i < _sql.Length; i++)
            {
                string c = _sql[i].ToString();
                if (i > 0)
                {
                    lastChar = _sql[i - 1].ToString();
                }

                if (_syntax.IsNewLine(c))
                {
                    ln++;
                    ch = 0;
                }
                else
                {
                    ch++;
                }
                
                // A space that follows another space goes to Statement only, so "a   b" yields
                // Expression "a b".
                if (_syntax.IsWhitespace(c) && lastChar == c)
                {
                    exp.Statement += c;
                    exp.End = i;
                    
                    continue;
                }
                
                // The opening quote enters string scope and is copied by the in-string branch
                // below. The closing quote clears scope first, so it falls through to the normal
                // path and is still copied. A quote preceded by a backslash does not close the
                // string. In 'it''s' the doubled quote closes and reopens at once, which keeps the
                // scope balanced.
                if (_syntax.IsStringLiteral(c) && !inStringScope)
                {
                    inStringScope = true;
                    stringStartPos = i;
                    stringStartChar = ch;
                    stringScopeSymbol = c;
                }
                else if (c == stringScopeSymbol && !_syntax.IsEscape(lastChar) && inStringScope)
                {
                    inStringScope = false;
                    stringScopeSymbol = null;
                    stringStartPos = -1;
                    stringStartChar = -1;
                }
                
                if (inStringScope)
                {
                    exp.Statement += c;
                    exp.Expression += c;
                    exp.End = i;
                    continue;
                }
                
                if (_syntax.IsExpressionStart(c))
                {
                    // A later '(' opens a child that starts at the '(' itself. The child's End
                    // becomes i, so the loop's i++ resumes just past the child's ')'. A '(' at
                    // position is this node's own opening bracket.
                    if (i > position)
                    {
                        CriteriaExpression sub_statement = BuildExpressionTree(ln, ch, i);

                        exp.Children.Add(sub_statement);
                        
                        i = sub_statement.End;
                        exp.Statement += sub_statement.Statement;
                        exp.End = i;
                        exp.Expression += "{exp-#"+(exp.Children.Count-1)+"}";
                        continue;
                    }
                    else
                    {
                        exp.Expression += c;
                        
                        inExpressionScope = true;
                        expressionStartPos = i-3;
                        expressionStartChar = ch-1;

                    }
                }

                // The first ')' outside a string ends this node after it is copied to both texts.
                if (_syntax.IsExpressionEnd(c))
                {
                    exp.Expression += c;
                    exp.End = i;

                    exp.Statement += c;
                    
                    inExpressionScope = false;
                    expressionStartPos = -1;
                    expressionStartChar = -1;
                    break;
                }

                exp.Statement += c;
                if (!_syntax.IsExpressionStart(c))
                {
                    exp.Expression += c;

                }
            }
            
            if (inStringScope)
            {
                throw new Exception($"Unternimated string at row {ln+1}, ch {stringStartChar}: ...{exp.Statement.Substring(stringStartPos - position-1)}...");
            }
            
            if (inExpressionScope)
            {
                throw new Exception($"Missing ) at row {ln+1}, ch {expressionStartChar}: ...{exp.Statement.Substring(Math.Max(0, expressionStartPos - position-1))}...");
            }
            
            return exp;
        }
        
        /// <summary>
        /// Conditions are added to this group's placeholder text before the children are spliced
        /// in. FindFirstSymbol therefore sees '{exp-#n}' instead of a subquery's own WHERE or
        /// ORDER, and places the parent's conditions by the parent's keywords alone.
        /// </summary>
        string RebuildSqlFromExpression(CriteriaExpression exp, int level = 0)
        {
            if (exp.Children.Count > 0)
            {
                string res = AddWhereClause(exp);

                for (int i = 0; i < exp.Children.Count; i++)
                {
                    var c = exp.Children[i];
                    string result = RebuildSqlFromExpression(c, level++);

                    // The closing brace keeps '{exp-#1}' from matching inside '{exp-#10}'.
                    res = res.Replace("{exp-#"+i+"}", result);
                }

                return res;
            }
            else
            {
                return AddWhereClause(exp);
            }
        }
        /// <summary>
        /// The insertion point is the first ORDER, GROUP, LIMIT, OFFSET or ';' outside strings and
        /// groups, or else the end of the text. With no WHERE, " WHERE criteria " goes in at that
        /// point. With an existing WHERE, the old criteria are wrapped in parentheses so an OR in
        /// them cannot absorb the new terms.
        /// </summary>
        string AddWhereClause(CriteriaExpression exp)
        {
            string orgSql = exp.Expression;
            string orgCriteria = exp.BuildSQL();
            if (orgCriteria.Length == 0)
                return orgSql;
            
            string WHERE = "WHERE";
            int pos = _syntax.FindFirstSymbol(exp.Expression, new List<string> { WHERE });
            string origCriteria = "";
            
            int insertAt = _syntax.FindFirstSymbol(orgSql, new List<string> { "ORDER", "GROUP", "LIMIT", "OFFSET", ";" });
            //insert at end if not found
            if(insertAt == -1)
                insertAt = orgSql.Length; 
            
            //find original criteria
            for (int i = pos+WHERE.Length; i < insertAt; i++)
            {
                string c = orgSql[i].ToString();
                origCriteria += c;
            }

            if (pos == -1)
                return orgSql.Substring(0, insertAt) + $" {WHERE} {orgCriteria} " + orgSql.Substring(insertAt);
            // Example: "SELECT * FROM T WHERE A = 1 OR B = 2 ORDER BY C" with Name EQ gives
            // "SELECT * FROM T  WHERE ( A = 1 OR B = 2 ) AND(Name = @Name_0) ORDER BY C".
            return orgSql.Substring(0, pos) + $" {WHERE} ({origCriteria}) AND({orgCriteria}) " + orgSql.Substring(insertAt);
        }
    }

    public class CriteriaSyntax
    {
        SyntaxDictionary _dictionary = new SyntaxDictionary();
        
        /// <summary>
        /// LIKE wraps the value as "%v%". LIKE_START prepends "%", so "abc" becomes "%abc" and
        /// matches text ending in abc. LIKE_END appends "%". All three print as "LIKE", so this
        /// bound value is the only difference between them.
        /// </summary>
        public static object EvalCriteriaParamValue(CriteriaParam param)
        {
            switch (param.OP)
            {
                case CriteriaOperator.IS_NULL:
                    return "IS NULL";
                case CriteriaOperator.NOT_NULL:
                    return "IS NOT NULL";
                case CriteriaOperator.LIKE:
                    return $"%{param.Value}%";
                case CriteriaOperator.LIKE_START:
                    return $"%{param.Value}";
                case CriteriaOperator.LIKE_END:
                    return $"{param.Value}%";
                default:
                    return param.Value;
            }
        }
        
        /// <summary>
        /// GetValueOrDefault returns null for a key missing from the dictionary, and BuildSQL then
        /// omits the joining word.
        /// </summary>
        public string LOPSymbol(CriteriaLogicOperator lop = CriteriaLogicOperator.AND)
        {
            return _dictionary.LOP.GetValueOrDefault(lop);
        }

        public string OPSymbol(CriteriaOperator op)
        {
            return _dictionary.OP.GetValueOrDefault(op);
        }
        
        /// <summary>
        /// Parameter name is "@" plus the field name and the criterion's index, so two criteria on
        /// one field bind two values.
        /// </summary>
        public string ParamValue(CriteriaParam param, int index)
        {
            return "@"+param.Field+"_"+index;
        }
        
        public bool IsStringLiteral(string c)
        {
            return _dictionary.StrLiterals.Contains(c);
        }
        /// <summary>
        /// Each check compares one character, as a string, with SyntaxDictionary; only a single
        /// space counts as whitespace, so tabs are ordinary characters.
        /// </summary>
        public bool IsWhitespace(string c)
        {
            return _dictionary.WS == c;
        }
        
        public bool IsNewLine(string c)
        {
            return _dictionary.NL == c;
        }

        public bool IsEscape(string c)
        {
            return _dictionary.ESC == c;
        }

        public bool IsExpressionStart(string c)
        {
            return _dictionary.ExpressionStart == c; 
        }
        public bool IsExpressionEnd(string c)
        {
            return _dictionary.ExpressionEnd == c;
            
        }
        
        /// <summary>
        /// Returns the start index of the first word in str that matches any symbol
        /// case-insensitively, or -1 if none does. Characters are gathered into an upper-cased
        /// buffer. The buffer is reset by spaces, newlines, brackets, parentheses and quotes. Text
        /// inside string literals is skipped, so a quoted 'WHERE' never matches.
        /// </summary>
        public int FindFirstSymbol(string str, List<string> symbols)
        {
            string buffer = "";
            
            for (int i = 0; i < symbols.Count; i++)
            {
                // This upper-cases the caller's list in place, so each caller passes a fresh list.
                symbols[i] = symbols[i].ToUpper();
            }
            bool inStringScope = false;
            string lastChar = null;
            string stringScopeSymbol = null;
            
            for (int i = 0; i < str.Length; i++)
            {
                string c = str[i].ToString();
                if (i > 0)
                {
                    lastChar = str[i - 1].ToString();
                }
                
                if (IsStringLiteral(c) && !inStringScope)
                {
                    inStringScope = true;
                    stringScopeSymbol = c;
                    buffer = "";
                    continue;
                }
                else if (c == stringScopeSymbol && !IsEscape(lastChar) && inStringScope)
                {
                    inStringScope = false;
                    stringScopeSymbol = null;
                    buffer = "";
                    continue;
                }

                if (IsNewLine(c) || IsWhitespace(c) || inStringScope || c == "[" || c == "]")
                {
                    buffer = "";
                    continue;
                }
                
                if (IsExpressionStart(c) || IsExpressionEnd(c))
                {
                    buffer = "";
                    continue;
                }
                
                buffer += c.ToUpper();
                
                // A one-character symbol such as ';' is matched on the raw character, so "x;y"
                // finds it in mid-word.
                var symbolIndex = symbols.IndexOf(c);
                var bufferIndex = symbolIndex > -1 ? symbolIndex : symbols.IndexOf(buffer);
                if(bufferIndex > -1)
                {
                    // Converts the index of the word's last character back to its start: "WHERE"
                    // completed at index 20 returns 16.
                    return i - (symbols[bufferIndex].Length-1);
                }
            }
            
            return -1;
        }
    }
    
    /// <summary>
    /// Only these three quote characters start a string literal, and only a backslash escapes a
    /// quote.
    /// </summary>
    class SyntaxDictionary
    {
        public Dictionary<CriteriaLogicOperator, string> LOP { get; } = new()
        {
            { CriteriaLogicOperator.AND, "AND" },
            { CriteriaLogicOperator.OR, "OR" },
        };
        
        public Dictionary<CriteriaOperator, string> OP { get; } = new()
        {
            { CriteriaOperator.EQ, "=" },
            { CriteriaOperator.GT, ">" },
            { CriteriaOperator.LT, "<" },
            { CriteriaOperator.GTE, ">=" },
            { CriteriaOperator.LTE, "<=" },
            { CriteriaOperator.NOT, "<>" },
            { CriteriaOperator.IS_NULL, "IS NULL" },
            { CriteriaOperator.NOT_NULL, "IS NOT NULL" },
            { CriteriaOperator.LIKE, "LIKE" },
            { CriteriaOperator.LIKE_START, "LIKE" },
            { CriteriaOperator.LIKE_END, "LIKE" },
        };

        public string WS { get;} = " ";
        
        public string NL { get;} = "\n";

        public string ESC { get; } = "\\";
        
        public List<string> StrLiterals { get; } = new List<string> { "'", "\"", "`"};
        
        public string ExpressionStart { get;} = "(";
        public string ExpressionEnd { get;} = ")";

    }
}
