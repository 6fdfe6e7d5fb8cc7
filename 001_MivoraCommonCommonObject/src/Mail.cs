/*
 * Serializable mail message data: sender and display name, recipients, subject, body, attachments,
 * copy and delivery flags, and the ids IdDocumento, IdPreventivo and IdPrenotazione. It holds no
 * logic; every property is a DataMember whose setter stores the value and calls OnPropertyChanged
 * with its name, so a copy made with CopyHelper.Copy keeps all of them.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Messaggio di posta da inviare: mittente, destinatari, testo, allegati (contenuto e nome) e documento a cui si riferisce
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Mail : BaseObject
    {
        private string from;
        private string fromDisplayName;
        /// <summary>
        /// Null until set; nothing here checks the addresses or that the array is non-empty.
        /// </summary>
        private string[] to;
        private string subject;
        private string body;
        /// <summary>
        /// AttachFiles and AttachFileNames are separate arrays, and nothing in this class keeps
        /// their lengths or order in step, so matching them by index is left to whoever fills them.
        /// </summary>
        private string[] attachFiles;
        private string[] attachFileNames;
        private bool selfBcc;
        private bool deliveryNotification;
        /// <summary>
        /// Same name as GoUser.MasqueradeEmailAddress but a separate value; nothing in this class
        /// copies it from there.
        /// </summary>
        private bool masqueradeEmailAddress;
        /// <summary>
        /// The three ids are plain ints, so any id that is not set reads as 0.
        /// </summary>
        private int idDocumento;
        private int idPreventivo;
        private int idPrenotazione;

        public Mail() { }

        [DataMember()]
        public string From { get { return this.from; } set { this.from = value; OnPropertyChanged("From"); } }
        [DataMember()]
        public string FromDisplayName { get { return this.fromDisplayName; } set { this.fromDisplayName = value; OnPropertyChanged("FromDisplayName"); } }
        /// <summary>
        /// Setting To to a new array raises the notification; changing one element of the current
        /// array raises nothing.
        /// </summary>
        [DataMember()]
        public string[] To { get { return this.to; } set { this.to = value; OnPropertyChanged("To"); } }
        [DataMember()]
        public string Subject { get { return this.subject; } set { this.subject = value; OnPropertyChanged("Subject"); } }
        [DataMember()]
        public string Body { get { return this.body; } set { this.body = value; OnPropertyChanged("Body"); } }
        [DataMember()]
        public string[] AttachFiles { get { return this.attachFiles; } set { this.attachFiles = value; OnPropertyChanged("AttachFiles"); } }
        [DataMember()]
        public string[] AttachFileNames { get { return this.attachFileNames; } set { this.attachFileNames = value; OnPropertyChanged("AttachFileNames"); } }
        [DataMember()]
        public bool SelfBcc { get { return this.selfBcc; } set { this.selfBcc = value; OnPropertyChanged("SelfBcc"); } }
        [DataMember()]
        public bool DeliveryNotification { get { return this.deliveryNotification; } set { this.deliveryNotification = value; OnPropertyChanged("DeliveryNotification"); } }
        [DataMember()]
        public bool MasqueradeEmailAddress { get { return this.masqueradeEmailAddress; } set { this.masqueradeEmailAddress = value; OnPropertyChanged("MasqueradeEmailAddress"); } }
        [DataMember()]
        public int IdDocumento { get { return this.idDocumento; } set { this.idDocumento = value; OnPropertyChanged("IdDocumento"); } }
        [DataMember()]
        public int IdPreventivo { get { return this.idPreventivo; } set { this.idPreventivo = value; OnPropertyChanged("IdPreventivo"); } }
        [DataMember()]
        public int IdPrenotazione { get { return this.idPrenotazione; } set { this.idPrenotazione = value; OnPropertyChanged("IdPrenotazione"); } }
    }
}
