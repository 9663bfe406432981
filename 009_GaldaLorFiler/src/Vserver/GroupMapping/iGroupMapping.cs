using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.GroupMapping
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Inserts a group mapping entry at the specified position in the group mapping
    /// database of the vserver for the given direction.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>direction: Direction in which to add the group mapping entry
    /// Possible values:
    /// &lt;ul&gt;
    /// &lt;li&gt; "win_unix" - Windows to UNIX
    ///  &lt;li&gt; "unix_win" - UNIX to Windows
    /// &lt;/ul&gt;
    /// </li>
    /// <li>pattern: Pattern to match for group mapping.</li>
    /// <li>position: Position in the group mapping database where rule should
    /// be inserted.
    /// If not specified, then by default the rule will be inserted at
    /// position 1. Upper bound on the position is 2^31 -1</li>
    /// <li>replacement: Replacement name for group mapping.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("group-mapping-insert")]
public partial class GroupMappingInsert : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.GroupMapping.GroupMappingInsertResult> {
    private string DirectionField;
    private string PatternField;
    private int? PositionField;
    private string ReplacementField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("direction")]
    public string Direction {
        // Only win_unix and unix_win are listed for group mapping. krb_unix, which name mapping
        // allows, is not among these directions.
        get { return this.DirectionField; }
        set { this.DirectionField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("pattern")]
    public string Pattern {
        get { return this.PatternField; }
        set { this.PatternField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("position")]
    public int? Position {
        // Left null, the rule is inserted at position 1. The upper bound 2^31 − 1 = 2147483647
        // equals int.MaxValue, so int? holds every allowed position.
        get { return this.PositionField; }
        set { this.PositionField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("replacement")]
    public string Replacement {
        get { return this.ReplacementField; }
        set { this.ReplacementField = value; }
    }
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class GroupMappingInsertResult : GaldaLor.ApiResult {
}
}
