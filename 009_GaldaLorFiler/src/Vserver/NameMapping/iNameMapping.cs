using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.NameMapping
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Inserts a name mapping entry at the specified position in the name mapping database of the vserver for the given direction.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>direction: Direction in which to add the name mapping entry
    /// Possible values:
    /// &lt;ul&gt;
    /// &lt;li&gt; "win_unix" - Windows to UNIX
    ///  &lt;li&gt; "unix_win" - UNIX to Windows
    /// &lt;li&gt; "krb_unix" - Kerberos to UNIX
    /// &lt;/ul&gt;
    /// </li>
    /// <li>pattern: Pattern to match for name mapping.</li>
    /// <li>position: Position in the name mapping database where rule should be inserted.
    /// If not specified, then by default the rule will be inserted at position 1. Upper
    /// bound on the position is 2^31 -1</li>
    /// <li>replacement: Replacement name for name mapping. Read Only attribute. Available
    /// since ONTAP 9.0.0.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("name-mapping-insert")]
public partial class NameMappingInsert : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.NameMapping.NameMappingInsertResult> {
    private string DirectionField;
    private string PatternField;
    private int? PositionField;
    private string ReplacementField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("direction")]
    public string Direction {
        // Takes one of the direction strings listed above. As a plain string, any other value is
        // passed through unchecked.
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
        // Left null, the server inserts at position 1, before the existing rules. The upper bound
        // 2^31 − 1 = 2147483647 equals int.MaxValue, so int? covers every allowed position.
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
public partial class NameMappingInsertResult : GaldaLor.ApiResult {
}
}
