using System;
using System.Collections.Generic;
using System.Xaml;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// A XamlWriter decorator that forwards nodes to the inner writer. It drops every designer
    /// member, meaning attachable members from the 2009 namespace and any member from the 2010
    /// namespace, together with every node nested inside such a member.
    /// </summary>
    public class ViewStateCleaningWriter : XamlWriter
    {
        /// <summary>
        /// Counts the designer members that are currently open. While it is above zero, all nodes
        /// are swallowed. A counter rather than a flag keeps nested designer members balanced.
        /// </summary>
        int m_attachedPropertyDepth = 0;
        const string c_sapNamespaceURI = "http://schemas.microsoft.com/netfx/2009/xaml/activities/presentation";
        const string c_sap2010NamespaceURI = "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation";
        public ViewStateCleaningWriter(XamlWriter innerWriter)
        {
            this.InnerWriter = innerWriter;
            this.MemberStack = new Stack<XamlMember>();
        }
        XamlWriter InnerWriter
        {
            get;
            set;
        }
        Stack<XamlMember> MemberStack
        {
            get;
            set;
        }
        protected override void Dispose(bool disposing)
        {
            // The wrapper owns the inner writer and disposes it here.
            if (disposing)
            {
                if (this.InnerWriter != null)
                {
                    ((IDisposable)this.InnerWriter).Dispose();
                    this.InnerWriter = null;
                }
                this.MemberStack.Clear();
            }
            base.Dispose(disposing);
        }
        public override XamlSchemaContext SchemaContext
        {
            get { return this.InnerWriter.SchemaContext; }
        }
        public override void WriteEndMember()
        {
            // The pop happens even while skipping, because every start member was pushed. Skipping
            // the pop would misalign the stack with the matching end.
            XamlMember member = this.MemberStack.Pop();
            if (m_attachedPropertyDepth > 0)
            {
                // We're in the middle of skipping an attached property
                if (IsDesignerAttachedProperty(member))
                {
                    // We're at the end of an attached designer property we want to skip
                    m_attachedPropertyDepth--;
                }
                return;
            }
            this.InnerWriter.WriteEndMember();
        }
        public override void WriteEndObject()
        {
            // We're using XamlType that has all of the propeties we want, so we don't have to use this.MemberStack to determine if we're looking at a property of the attached properties type here.
            if (m_attachedPropertyDepth > 0)
            {
                // We're in the middle of skipping an attached property
                return;
            }
            this.InnerWriter.WriteEndObject();
        }
        public override void WriteGetObject()
        {
            // We're in the middle of skipping an attached property
            if (m_attachedPropertyDepth > 0)
            {
                return;
            }
            this.InnerWriter.WriteGetObject();
        }
        public override void WriteNamespace(NamespaceDeclaration namespaceDeclaration)
        {
            // We're in the middle of skipping an attached property
            if (m_attachedPropertyDepth > 0)
            {
                return;
            }
            this.InnerWriter.WriteNamespace(namespaceDeclaration);
        }
        public override void WriteStartMember(XamlMember xamlMember)
        {
            this.MemberStack.Push(xamlMember);
            if (IsDesignerAttachedProperty(xamlMember))
            {
                m_attachedPropertyDepth++;
            }
            // This check comes after the increment, so the start node of the designer member
            // itself is dropped as well.
            if (m_attachedPropertyDepth > 0)
            {
                return;
            }
            this.InnerWriter.WriteStartMember(xamlMember);
        }
        public override void WriteStartObject(XamlType type)
        {
            // We're in the middle of skipping an attached property
            if (m_attachedPropertyDepth > 0)
            {
                return;
            }
            this.InnerWriter.WriteStartObject(type);
        }
        public override void WriteValue(object value)
        {
            // We're in the middle of skipping an attached property
            if (m_attachedPropertyDepth > 0)
            {
                return;
            }
            this.InnerWriter.WriteValue(value);
        }
        static bool IsDesignerAttachedProperty(XamlMember xamlMember)
        {
            // The 2009 namespace only matches attachable members, while the 2010 namespace matches
            // any member. Both comparisons ignore case.
            return (xamlMember.IsAttachable && xamlMember.PreferredXamlNamespace.Equals(c_sapNamespaceURI, StringComparison.OrdinalIgnoreCase)) || (xamlMember.PreferredXamlNamespace.Equals(c_sap2010NamespaceURI, StringComparison.OrdinalIgnoreCase));
        }
    }
}
