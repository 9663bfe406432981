// Stand-in for ActiveUp.Net's mailbox, message and flag classes: the members the project calls,
// over the IMAP4 client's commands; messages are parsed by MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ActiveUp.Net.Mail
{
    public class Mailbox
    {
        private readonly Imap4Client client;

        internal Mailbox(Imap4Client client, string name)
        {
            this.client = client;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Message numbers matching the IMAP search criteria.</summary>
        public int[] Search(string query)
        {
            return client.Search(query);
        }

        /// <summary>The messages matching the IMAP search criteria, fetched and parsed.</summary>
        public MessageCollection SearchParse(string query)
        {
            var messages = new MessageCollection();
            foreach (int number in client.Search(query))
                messages.Add(client.Fetch(number));
            return messages;
        }

        public void RemoveFlags(int messageOrdinal, FlagCollection flags)
        {
            client.RemoveFlags(messageOrdinal, flags);
        }
    }

    public class MailboxCollection : List<Mailbox>
    {
    }

    public class MessageCollection : List<Message>
    {
    }

    public class Flag
    {
        public Flag(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public class FlagCollection : List<Flag>
    {
    }

    public class Address
    {
        public string Email { get; set; }
        public string Name { get; set; }
    }

    public class AddressCollection : List<Address>
    {
    }

    public class MimeBody
    {
        public string Text { get; set; }
    }

    public class MimePart
    {
        private readonly byte[] content;

        internal MimePart(string filename, byte[] content)
        {
            Filename = filename;
            this.content = content;
        }

        public string Filename { get; private set; }

        public string StoreToFile(string destinationPath)
        {
            File.WriteAllBytes(destinationPath, content);
            return destinationPath;
        }
    }

    public class MimePartCollection : List<MimePart>
    {
    }

    public class Message
    {
        internal Message(MimeKit.MimeMessage message)
        {
            Subject = message.Subject ?? string.Empty;
            DateString = message.Headers[MimeKit.HeaderId.Date] ?? string.Empty;
            From = message.From.Mailboxes.Select(ToAddress).FirstOrDefault() ?? new Address { Email = string.Empty };
            To.AddRange(message.To.Mailboxes.Select(ToAddress));
            Cc.AddRange(message.Cc.Mailboxes.Select(ToAddress));
            BodyText.Text = message.TextBody ?? string.Empty;
            BodyHtml.Text = message.HtmlBody ?? string.Empty;
            foreach (MimeKit.MimePart part in message.Attachments.OfType<MimeKit.MimePart>())
            {
                using (var stream = new MemoryStream())
                {
                    part.Content.DecodeTo(stream);
                    Attachments.Add(new MimePart(part.FileName, stream.ToArray()));
                }
            }
        }

        public string Subject { get; set; }
        /// <summary>The Date header as sent.</summary>
        public string DateString { get; set; }
        public Address From { get; set; }
        public AddressCollection To { get; } = new AddressCollection();
        public AddressCollection Cc { get; } = new AddressCollection();
        public MimeBody BodyText { get; } = new MimeBody();
        public MimeBody BodyHtml { get; } = new MimeBody();
        public MimePartCollection Attachments { get; } = new MimePartCollection();

        private static Address ToAddress(MimeKit.MailboxAddress address)
        {
            return new Address { Email = address.Address, Name = address.Name };
        }
    }
}
