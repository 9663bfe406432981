// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers
{
    public class CreateHashDesigner : ActivityDesigner
    {
    }

    public class CreateRandomStringDesigner : ActivityDesigner
    {
    }

    public class StringCompareDesigner : ActivityDesigner
    {
    }

    public class StringConcatenateSimpleDesigner : ActivityDesigner
    {
    }

    public class StringIsNormalizedDesigner : ActivityDesigner
    {
    }

    public class StringLengthDesigner : ActivityDesigner
    {
    }

    public class SubstringDesigner : ActivityDesigner
    {
    }

    public class RegexDesigner : ActivityDesigner
    {
    }

    public class StringConcatenateDesigner : ActivityDesigner
    {
    }

    public class StringModifierDesigner : ActivityDesigner
    {
    }

    public class StringRemoveDesigner : ActivityDesigner
    {
    }

    public class StringReplaceDesigner : ActivityDesigner
    {
    }

    public class StringSearchDesigner : ActivityDesigner
    {
    }

    public class StringStartsWithDesigner : ActivityDesigner
    {
    }

    public class extractStringDesigner : ActivityDesigner
    {
    }
}
