// Stand-in for PowerShell's syntax tree (System.Management.Automation.Language): the node types the
// common library's $Using handling (062 InlineScriptDialog.RemoveUsingPrefix) names, and the
// single-quote escaping 107 writes script values with. No parser is
// here, so nothing builds a tree; the types let the code that names them load and run its other path.
namespace System.Management.Automation.Language
{
    public interface IScriptExtent
    {
        int StartOffset { get; }
        int EndOffset { get; }
    }

    public abstract class Ast
    {
        public IScriptExtent Extent { get; protected set; }
    }

    /// <summary>Helpers for writing values into PowerShell source text.</summary>
    public static class CodeGeneration
    {
        /// <summary>Doubles each single-quote character (straight or typographic), so the value can stand inside '...'.</summary>
        public static string EscapeSingleQuotedStringContent(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            Text.StringBuilder result = new Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                result.Append(c);
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                    result.Append(c);
            }
            return result.ToString();
        }
    }

    public class VariableExpressionAst : Ast
    {
        public VariablePath VariablePath { get; protected set; }
        public bool Splatted { get; protected set; }
    }

    public class UsingExpressionAst : Ast
    {
        public Ast SubExpression { get; protected set; }

        /// <summary>The variable a $using: expression names, looking through the member and index accesses around it.</summary>
        public static VariableExpressionAst ExtractUsingVariable(UsingExpressionAst usingExpressionAst)
        {
            if (usingExpressionAst == null)
                throw new ArgumentNullException(nameof(usingExpressionAst));
            Ast node = usingExpressionAst.SubExpression;
            while (node is UsingExpressionAst inner)
                node = inner.SubExpression;
            return node as VariableExpressionAst;
        }
    }
}

namespace System.Management.Automation
{
    public class VariablePath
    {
        public VariablePath(string path)
        {
            UserPath = path;
        }

        public string UserPath { get; private set; }
    }
}
