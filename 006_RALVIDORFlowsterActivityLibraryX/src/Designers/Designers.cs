// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.XML.Designers
{
    public class CreateXmlDesigner : ActivityDesigner
    {
    }

    public class EditXmlNodeAttributesDesigner : ActivityDesigner
    {
    }

    public class EditXmlNodeValueDesigner : ActivityDesigner
    {
    }

    public class FindXmlNodesDesigner : ActivityDesigner
    {
    }

    public class GetNodeAttributesValuesDesigner : ActivityDesigner
    {
    }

    public class GetXMLNodeValueDesigner : ActivityDesigner
    {
    }

    public class ImportFromXMLDesigner : ActivityDesigner
    {
    }

    public class ImportXMLDesigner : ActivityDesigner
    {
    }

    public class ReadExcelFileDesigner : ActivityDesigner
    {
    }

    public class WriteExcelFileDesigner : ActivityDesigner
    {
    }

    public class getFieldFromXMLDesigner : ActivityDesigner
    {
    }
}
