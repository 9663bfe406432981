// Stand-in for OpenPop.NET's POP3 client and message classes (OpenPop.Pop3, OpenPop.Mime,
// OpenPop.Mime.Header): the members the project calls. The POP3 dialogue is MailKit's and the
// message is parsed by MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using OpenPop.Mime;

namespace OpenPop.Pop3
{
    public class Pop3Client : IDisposable
    {
        private readonly MailKit.Net.Pop3.Pop3Client client = new MailKit.Net.Pop3.Pop3Client();

        public bool Connected
        {
            get { return client.IsConnected; }
        }

        /// <summary>Connects to the server, over TLS from the start when useSsl is set.</summary>
        public void Connect(string hostname, int port, bool useSsl)
        {
            client.Connect(hostname, port, useSsl ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);
        }

        public void Authenticate(string username, string password)
        {
            client.Authenticate(username, password);
        }

        /// <summary>The unique ids of the messages in the mailbox (UIDL), in message-number order.</summary>
        public List<string> GetMessageUids()
        {
            return client.GetMessageUids().ToList();
        }

        public int GetMessageCount()
        {
            return client.Count;
        }

        /// <summary>The message by its POP3 number, counted from 1.</summary>
        public Message GetMessage(int messageNumber)
        {
            return new Message(client.GetMessage(messageNumber - 1));
        }

        public void Disconnect()
        {
            if (client.IsConnected)
            {
                client.Disconnect(true);
            }
        }

        public void Dispose()
        {
            Disconnect();
            client.Dispose();
        }
    }
}

namespace OpenPop.Mime.Header
{
    public class RfcMailAddress
    {
        internal RfcMailAddress(MailboxAddress address)
        {
            Address = address.Address;
            DisplayName = address.Name ?? string.Empty;
        }

        public string Address { get; private set; }
        public string DisplayName { get; private set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(DisplayName) ? Address : DisplayName + " <" + Address + ">";
        }
    }

    public class MessageHeader
    {
        internal MessageHeader(MimeMessage message)
        {
            Subject = message.Subject ?? string.Empty;
            Date = message.Headers[HeaderId.Date] ?? string.Empty;
            DateSent = message.Date.UtcDateTime;
            From = message.From.Mailboxes.Select(x => new RfcMailAddress(x)).FirstOrDefault();
            To = message.To.Mailboxes.Select(x => new RfcMailAddress(x)).ToList();
            Cc = message.Cc.Mailboxes.Select(x => new RfcMailAddress(x)).ToList();
        }

        public string Subject { get; private set; }
        /// <summary>The Date header as sent.</summary>
        public string Date { get; private set; }
        /// <summary>The Date header in UTC.</summary>
        public DateTime DateSent { get; private set; }
        public RfcMailAddress From { get; private set; }
        public List<RfcMailAddress> To { get; private set; }
        public List<RfcMailAddress> Cc { get; private set; }
    }
}

namespace OpenPop.Mime
{
    using OpenPop.Mime.Header;

    public class MessagePart
    {
        private readonly MimeEntity entity;

        internal MessagePart(MimeEntity entity)
        {
            this.entity = entity;
            MimePart part = entity as MimePart;
            if (part != null && part.Content != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    part.Content.DecodeTo(stream);
                    Body = stream.ToArray();
                }
            }
        }

        /// <summary>The decoded content; null for a multipart part.</summary>
        public byte[] Body { get; private set; }

        public string FileName
        {
            get { return (entity as MimePart)?.FileName ?? string.Empty; }
        }

        public string GetBodyAsText()
        {
            TextPart text = entity as TextPart;
            if (text != null)
            {
                return text.Text;
            }
            return Body == null ? string.Empty : Encoding.UTF8.GetString(Body);
        }
    }

    public class Message
    {
        private readonly MimeMessage message;

        internal Message(MimeMessage message)
        {
            this.message = message;
            Headers = new MessageHeader(message);
            MessagePart = new MessagePart(message.Body);
        }

        public MessageHeader Headers { get; private set; }
        public MessagePart MessagePart { get; private set; }

        public List<MessagePart> FindAllAttachments()
        {
            return message.Attachments.Select(x => new MessagePart(x)).ToList();
        }
    }
}
