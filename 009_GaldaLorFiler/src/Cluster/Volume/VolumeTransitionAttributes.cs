/*
 * Maps the volume-transition-attributes XML element to an object with two optional booleans and a
 * behavior string. Each boolean writes its value and raises a matching Specified flag in one
 * setter, and XmlSerializer checks that flag to decide whether to emit the element.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume
{
    [XmlRoot("volume-transition-attributes")]
    public class VolumeTransitionAttributes : NaSerializable
    {
        [XmlElement("is-copied-for-transition")]
        public bool? IsCopiedForTransition {
            get { return isCopiedForTransition; }
            // Assigning null still sets the flag to true. Only a property that is never touched
            // leaves IsCopiedForTransitionSpecified false, and so keeps the element out of the
            // output.
            set { isCopiedForTransition = value; IsCopiedForTransitionSpecified = true; }
        }
        private bool? isCopiedForTransition;
        public bool IsCopiedForTransitionSpecified { get; set; }

        [XmlElement("is-transitioned")]
        public bool? IsTransitioned {
            get { return isTransitioned; }
            set { isTransitioned = value; IsTransitionedSpecified = true; }
        }
        private bool? isTransitioned;
        public bool IsTransitionedSpecified { get; set; }

        [XmlElement("transition-behavior")]
        public string TransitionBehavior { get; set; }
    }
}
