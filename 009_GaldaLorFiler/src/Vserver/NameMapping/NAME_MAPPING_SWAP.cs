namespace GaldaLor.Filer.Vserver.NameMapping
{
  using System;
  using global::System.Xml.Serialization;

  [XmlRoot("name-mapping-swap")]
  public partial class NameMappingSwap : GaldaLor.NaApi<GaldaLor.Filer.Vserver.NameMapping.NameMappingSwapResult>
  {
    private string DirectionField;
    private int? PositionField;
    private long? WithPositionField;
    /// <summary>
    /// <attribute, direction, 0 - Yes>
    ///
    /// Direction of translation for which the second
    /// matching pattern must be found. Set to
    /// "win_unix" to specify windows-to-unix rule.
    /// Set to "unix_win" to specify unix-to-windows
    /// rule.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "win_unix" - Windows To Unix Mapping Direction </li>
    /// <li> "unix_win" - Unix To Windows Mapping Direction </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("direction")]
    public string Direction
    {
      get
      {
        return this.DirectionField;
      }
      set
      {
        // Only "win_unix" and "unix_win" are listed. Any other text is sent as is and left for the
        // server to reject.
        this.DirectionField = value;
      }

    }

    /// <summary>
    /// <attribute, position, 0 - No>
    ///
    /// Index of the name-mapping rule to swap with.
    /// Use either <code>position</code> or
    /// <code>with-position</code>, but not
    /// both.
    ///
    /// </summary>
    [XmlElement("position")]
    public int? Position
    {
      get
      {
        return this.PositionField;
      }
      set
      {
        // Set Position or WithPosition, never both. Neither setter raises a Specified flag, unlike
        // most nullable setters in these files.
        this.PositionField = value;
      }

    }

    /// <summary>
    /// <attribute, with position, 0 - No>
    ///
    /// Index of the name-mapping rule to swap with.
    /// Use either <code>position</code> or
    /// <code>with-position</code>, but not
    /// both.
    ///
    /// </summary>
    [XmlElement("with-position")]
    public long? WithPosition
    {
      get
      {
        return this.WithPositionField;
      }
      set
      {
        // This is typed long while Position is int, so a value copied between the two may need a
        // cast.
        this.WithPositionField = value;
      }

    }

  } // NameMappingSwap

  /// <summary>
  /// The reply declares no members of its own; everything it carries comes from GaldaLor.ApiResult.
  /// It is not partial, so it cannot be extended in another file.
  /// </summary>
  [XmlRoot("results")]
  public class NameMappingSwapResult : GaldaLor.ApiResult
  {
  } // NameMappingSwapResult
}
