// Stand-in for PowerShell's syntax tree (System.Management.Automation.Language): the node types the
// common library's $Using handling (062 InlineScriptDialog.RemoveUsingPrefix) names. No parser is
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
