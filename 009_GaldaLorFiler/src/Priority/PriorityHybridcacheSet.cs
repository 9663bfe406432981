namespace GaldaLor.Filer.Priority
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Set the hybrid cache mode for the specified volume. 
    ///</summary>
    
    [XmlRoot("priority-hybridcache-set")]
    public partial class PriorityHybridcacheSet: NaApi<PriorityHybridcacheSetResult>
    {
        private string ReadCacheField;
        private string VolumeField;
        private string WriteCacheField;
        /// <summary>
        ///Specifies the hybrid caching mode for a volume, controlling the how reads are cached on the cache device. The default value is <i>reuse_only</i>. Possible values:
        ///<list type="bullet">
        ///<item><b>
        ///invalid</b>
        ///<description>
        ///not a valid cache mode
        ///</description></item>
        ///<item><b>
        ///none</b>
        ///<description>
        ///no caching, meta data only
        ///</description></item>
        ///<item><b>
        ///random_read</b>
        ///<description>
        ///optimal performance for small, random reads
        ///</description></item>
        ///<item><b>
        ///random_read_write</b>
        ///<description>
        ///optimal performance for small, random reads and writes
        ///</description></item>
        ///<item><b>
        ///random_write</b>
        ///<description>
        ///optimal performance for small, random writes
        ///</description></item>
        ///  </list>
        ///</summary>
        
        [XmlElement("read-cache")]
        public string ReadCache
        {
            // Both cache modes are plain strings, so no value is checked on this side. An unlisted
            // mode, such as a typo, reaches the controller unchanged.
            get { return ReadCacheField; }
            set { ReadCacheField = value; }
        }
        /// <summary>
        ///The volume to modify the hybrid cache for.
        ///</summary>
        
        [XmlElement("volume")]
        public string Volume
        {
            // The volume is sent alongside the two modes. Either mode can be left null to keep it
            // out of the request.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        /// <summary>
        ///Specifies the write caching mode for a volume, controlling the how writes are cached on the cache device. The default value is <i>reuse_only</i>. Possible values:
        ///   <list type="bullet">
        ///<item><b>
        ///invalid</b>
        ///<description>
        ///not a valid cache mode
        ///</description></item>
        ///<item><b>
        ///cache</b>
        ///<description>
        ///cached writes are allowed and will be reused after insertion
        ///</description></item>
        ///<item><b>
        ///none_talking</b>
        ///<description>
        ///no caching of buffers, meta data only
        ///</description></item>
        ///<item><b>
        ///reuse_only</b>
        ///<description>
        ///normal writes allowed and will be reused after insertion
        ///</description></item>
        ///  </list>
        ///</summary>
        
        [XmlElement("write-cache")]
        public string WriteCache
        {
            // Leaving this null omits write-cache from the request, so the controller applies its
            // own default. The same holds for read-cache.
            get { return WriteCacheField; }
            set { WriteCacheField = value; }
        }
    }
}
