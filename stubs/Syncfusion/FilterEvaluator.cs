// Stands in for Syncfusion.Grouping (Syncfusion Essential Studio): how record filters compare values and read
// filter expressions. Compare values arrive as text (e.g. DateTime.ToString()) and are converted to the type of
// the record's value first; what does not convert is compared as text, ignoring case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Syncfusion.Grouping
{
    internal static class FilterEvaluator
    {
        public static readonly IComparer<object> ValueComparer = Comparer<object>.Create(CompareValues);

        static bool IsNull(object v) { return v == null || v is DBNull; }

        static int CompareValues(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) ? (IsNull(b) ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>The compare value converted to the type of <paramref name="like"/>, or null when it does not convert.</summary>
        static object ConvertTo(object compare, object like)
        {
            if (compare == null || like is string || !(like is IConvertible)) return null;
            if (compare.GetType() == like.GetType()) return compare;
            Type t = like.GetType();
            foreach (CultureInfo culture in new[] { CultureInfo.CurrentCulture, CultureInfo.InvariantCulture })
            {
                try
                {
                    if (t.IsEnum) return Enum.Parse(t, compare.ToString(), true);
                    return Convert.ChangeType(compare, t, culture);
                }
                catch (Exception) { }
            }
            return null;
        }

        public static bool Compare(object value, FilterCompareOperator op, object compare)
        {
            string compareText = compare == null ? "" : compare.ToString();
            switch (op)
            {
                case FilterCompareOperator.Like:
                    return !IsNull(value) && WildcardRegex(compareText).IsMatch(value.ToString());
                case FilterCompareOperator.Match:
                    return !IsNull(value) && Regex.IsMatch(value.ToString(), compareText, RegexOptions.IgnoreCase);
                // Custom and ExpressionMatch let every record through in this stub, whatever the
                // compare value, whereas Syncfusion filters records by these operators.
                case FilterCompareOperator.Custom:
                case FilterCompareOperator.ExpressionMatch:
                    return true;
            }
            int cmp;
            if (IsNull(value))
                cmp = compareText.Length == 0 ? 0 : -1;
            else
            {
                object typed = ConvertTo(compare, value);
                cmp = typed != null ? CompareValues(value, typed)
                    : string.Compare(value.ToString(), compareText, StringComparison.CurrentCultureIgnoreCase);
            }
            switch (op)
            {
                case FilterCompareOperator.Equals:
                case FilterCompareOperator.IsEqualTo: return cmp == 0;
                case FilterCompareOperator.NotEquals:
                case FilterCompareOperator.IsNotEqualTo: return cmp != 0;
                case FilterCompareOperator.GreaterThan:
                case FilterCompareOperator.IsGreaterThan: return !IsNull(value) && cmp > 0;
                case FilterCompareOperator.GreaterThanOrEqualTo:
                case FilterCompareOperator.IsGreaterThanOrEqualTo: return !IsNull(value) && cmp >= 0;
                case FilterCompareOperator.LessThan:
                case FilterCompareOperator.IsLessThan: return !IsNull(value) && cmp < 0;
                case FilterCompareOperator.LessThanOrEqualTo:
                case FilterCompareOperator.IsLessThanOrEqualTo: return !IsNull(value) && cmp <= 0;
            }
            return true;
        }

        /// <summary>"*" stands for any text and "?" for one character.</summary>
        static Regex WildcardRegex(string pattern)
        {
            string rx = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return new Regex(rx, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// Reads a filter expression: comparisons "[Field] op value" (op one of = &lt;&gt; != &gt; &gt;= &lt; &lt;= LIKE MATCH;
        /// value quoted with ' or bare) joined by AND / OR, with NOT and parentheses.
        /// </summary>
        public static RecordFilterDescriptor Parse(string expression)
        {
            // An empty expression filters nothing.
            if (string.IsNullOrWhiteSpace(expression)) return new RecordFilterDescriptor(expression, r => true, null);
            var p = new Parser(expression);
            Func<Record, bool> f = p.ParseOr();
            p.SkipSpace();
            if (p.Pos < p.Text.Length) throw new FormatException("Unexpected text in filter expression at " + p.Pos + ": " + expression);
            return new RecordFilterDescriptor(expression, f, p.FirstField);
        }

        sealed class Parser
        {
            public readonly string Text;
            public int Pos;
            public string FirstField;

            public Parser(string text) { Text = text; }

            public void SkipSpace() { while (Pos < Text.Length && char.IsWhiteSpace(Text[Pos])) Pos++; }

            bool Keyword(string word)
            {
                SkipSpace();
                if (string.Compare(Text, Pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
                int end = Pos + word.Length;
                if (end < Text.Length && (char.IsLetterOrDigit(Text[end]) || Text[end] == '_')) return false;
                Pos = end;
                return true;
            }

            public Func<Record, bool> ParseOr()
            {
                Func<Record, bool> left = ParseAnd();
                while (Keyword("OR"))
                {
                    Func<Record, bool> a = left, b = ParseAnd();
                    left = r => a(r) || b(r);
                }
                return left;
            }

            Func<Record, bool> ParseAnd()
            {
                Func<Record, bool> left = ParseUnary();
                while (Keyword("AND"))
                {
                    Func<Record, bool> a = left, b = ParseUnary();
                    left = r => a(r) && b(r);
                }
                return left;
            }

            Func<Record, bool> ParseUnary()
            {
                if (Keyword("NOT"))
                {
                    Func<Record, bool> inner = ParseUnary();
                    return r => !inner(r);
                }
                SkipSpace();
                if (Pos < Text.Length && Text[Pos] == '(')
                {
                    Pos++;
                    Func<Record, bool> inner = ParseOr();
                    SkipSpace();
                    if (Pos >= Text.Length || Text[Pos] != ')') throw new FormatException("Missing ')' in filter expression: " + Text);
                    Pos++;
                    return inner;
                }
                return ParseComparison();
            }

            Func<Record, bool> ParseComparison()
            {
                string field = ReadField();
                if (FirstField == null) FirstField = field;
                bool negate = Keyword("NOT");
                FilterCompareOperator op = ReadOperator();
                object value = ReadValue();
                return r =>
                {
                    // A field the table does not have counts as empty.
                    object fieldValue = r.Row.DataView.Table.Columns.Contains(field) ? r.GetValue(field) : null;
                    bool result = FilterEvaluator.Compare(fieldValue, op, value);
                    return negate ? !result : result;
                };
            }

            string ReadField()
            {
                SkipSpace();
                int start;
                if (Pos < Text.Length && Text[Pos] == '[')
                {
                    start = ++Pos;
                    int end = Text.IndexOf(']', start);
                    if (end < 0) throw new FormatException("Missing ']' in filter expression: " + Text);
                    Pos = end + 1;
                    return Text.Substring(start, end - start);
                }
                start = Pos;
                while (Pos < Text.Length && (char.IsLetterOrDigit(Text[Pos]) || Text[Pos] == '_' || Text[Pos] == '.')) Pos++;
                if (Pos == start) throw new FormatException("Field name expected in filter expression at " + Pos + ": " + Text);
                return Text.Substring(start, Pos - start);
            }

            FilterCompareOperator ReadOperator()
            {
                SkipSpace();
                foreach (var o in new[] { "<>", "!=", ">=", "<=", "=", ">", "<" })
                {
                    if (string.CompareOrdinal(Text, Pos, o, 0, o.Length) != 0) continue;
                    Pos += o.Length;
                    switch (o)
                    {
                        case "=": return FilterCompareOperator.Equals;
                        case ">": return FilterCompareOperator.GreaterThan;
                        case ">=": return FilterCompareOperator.GreaterThanOrEqualTo;
                        case "<": return FilterCompareOperator.LessThan;
                        case "<=": return FilterCompareOperator.LessThanOrEqualTo;
                        default: return FilterCompareOperator.NotEquals;
                    }
                }
                if (Keyword("LIKE")) return FilterCompareOperator.Like;
                if (Keyword("MATCH")) return FilterCompareOperator.Match;
                throw new FormatException("Comparison operator expected in filter expression at " + Pos + ": " + Text);
            }

            object ReadValue()
            {
                SkipSpace();
                if (Pos < Text.Length && (Text[Pos] == '\'' || Text[Pos] == '"' || Text[Pos] == '#'))
                {
                    char quote = Text[Pos++];
                    var sb = new StringBuilder();
                    while (Pos < Text.Length)
                    {
                        char c = Text[Pos++];
                        if (c != quote) { sb.Append(c); continue; }
                        if (Pos < Text.Length && Text[Pos] == quote && quote != '#') { sb.Append(c); Pos++; continue; }
                        return sb.ToString();
                    }
                    throw new FormatException("Unclosed quote in filter expression: " + Text);
                }
                int start = Pos;
                while (Pos < Text.Length && !char.IsWhiteSpace(Text[Pos]) && Text[Pos] != ')') Pos++;
                return Text.Substring(start, Pos - start);
            }
        }
    }
}
