/*
 * Records one variable reference within an expression: the variable name, the expression text,
 * where it starts and its length. The parameterless constructor leaves both numbers at zero and
 * both strings null.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    public class UsingExpressionVariable
    {
        public UsingExpressionVariable()
        {
        }

        public UsingExpressionVariable(string variable, string expression, int index, int length)
        {
            this.StartIndex = index;
            this.VariableName = variable;
            this.Expression = expression;
            this.ExpressionLength = length;
        }

        public int StartIndex { get; set; }

        public string VariableName { get; set; }

        public string Expression { get; set; }

        public int ExpressionLength { get; set; }
    }
}
