/*
 * Serializable pair of username and password strings carried in an authentication-info element;
 * either one is left out of the output when null.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="authentication-info")]
    [Serializable()]
	public class AuthenticationInfo: GaldaLor.NaSerializable
    {
        [XmlElement("password")]
        public string Password { get; set; }

        [XmlElement("username")]
        public string Username { get; set; }
    }
}
