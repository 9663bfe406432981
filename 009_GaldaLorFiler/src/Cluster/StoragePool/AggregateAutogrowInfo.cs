/*
 * Maps aggregate-autogrow-info to three separate arrays: names under aggr-name items, and current
 * and new sizes under size items. Nothing ties the arrays' lengths or order together, so any
 * pairing by index is up to the caller.
 */
namespace GaldaLor.Filer.Cluster.StoragePool {
    using global::System.Xml.Serialization;


    [XmlRoot("aggregate-autogrow-info")]
    public partial class AggregateAutogrowInfo : NaSerializable {
      private string[] AggregateNamesField;
      /// <summary>
      /// Both size lists use decimal, so values past the long range still fit.
      /// </summary>
      private decimal[] AggregateNewSizesField;
      private decimal[] AggregateSizesField;

      [XmlArray("aggregate-names"), XmlArrayItem("aggr-name")]
      public string[] AggregateNames {
          get { return AggregateNamesField; }
          set { AggregateNamesField = value; }
      }
      [XmlArray("aggregate-new-sizes"), XmlArrayItem("size")]
      public decimal[] AggregateNewSizes {
          get { return AggregateNewSizesField; }
          set { AggregateNewSizesField = value; }
      }
      [XmlArray("aggregate-sizes"), XmlArrayItem("size")]
      public decimal[] AggregateSizes {
          get { return AggregateSizesField; }
          set { AggregateSizesField = value; }
      }
    }
}
